// Plain stand-in for the Unity engine: only what the ad bridge scripts call, so that they build
// and run here. The host's part (the example, the tests) sets the time, touches and level and
// runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Empty in this stub, so nothing is kept alive across scene loads as Unity's
        /// DontDestroyOnLoad does.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // Calls the named method, private ones too, where the type has it.
        internal static object Invoke(Type type, object target, string methodName, object[] args)
        {
            MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return method == null ? null : method.Invoke(target, args);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();

        // Each running coroutine with the time at which it resumes.
        private readonly Dictionary<IEnumerator, float> coroutines = new Dictionary<IEnumerator, float>();

        public MonoBehaviour()
        {
            live.Add(this);
        }

        public void StartCoroutine(string methodName, object value = null)
        {
            Resume((IEnumerator)Invoke(GetType(), this, methodName, value == null ? null : new[] { value }));
        }

        private void Resume(IEnumerator routine)
        {
            coroutines.Remove(routine);
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines[routine] = Time.realtimeSinceStartup + (wait == null ? 0f : wait.seconds);
            }
        }

        // One engine frame that lasts the given seconds.
        public static void Frame(float seconds)
        {
            // In Unity, realtimeSinceStartup is read-only and advances by itself. Here it is a
            // plain field that moves only when Frame adds to it.
            Time.realtimeSinceStartup += seconds;
            foreach (MonoBehaviour behaviour in live.ToArray())
            {
                Invoke(behaviour.GetType(), behaviour, "Update", null);
                foreach (KeyValuePair<IEnumerator, float> coroutine in behaviour.coroutines.ToArray())
                {
                    if (coroutine.Value <= Time.realtimeSinceStartup)
                    {
                        behaviour.Resume(coroutine.Key);
                    }
                }
            }
        }
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public string name;

        public GameObject()
        {
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Invoke(typeof(T), component, "Awake", null);
            return component;
        }

        public static GameObject Find(string name)
        {
            return all.Find(go => go.name == name);
        }

        public void SendMessage(string methodName, object value)
        {
            // Components that lack the method are skipped silently. Unity's SendMessage, by
            // default, logs an error when it finds no receiver.
            foreach (Component component in components)
            {
                Invoke(component.GetType(), component, methodName, new[] { value });
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float realtimeSinceStartup;
    }

    public static class Input
    {
        /// <summary>
        /// Read-only in Unity. Here it is a plain field the host sets to fake touches.
        /// </summary>
        public static int touchCount;
    }

    public static class Application
    {
        public static int loadedLevel;
    }

    public delegate void AndroidJavaRunnable();

    // Reaches the stand-in C# class of the same full name, in this assembly, by reflection.
    public class AndroidJavaObject : IDisposable
    {
        protected Type type;
        protected object instance;

        protected AndroidJavaObject(Type type, object instance)
        {
            this.type = type;
            this.instance = instance;
        }

        public AndroidJavaObject(string className, params object[] args) : this(Type.GetType(className), null)
        {
            instance = Activator.CreateInstance(type, Unwrap(args));
        }

        public void Call(string methodName, params object[] args)
        {
            Object.Invoke(type, instance, methodName, Unwrap(args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Wrap<T>(Object.Invoke(type, instance, methodName, Unwrap(args)));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Object.Invoke(type, null, methodName, Unwrap(args));
        }

        public T GetStatic<T>(string fieldName)
        {
            return Wrap<T>(type.GetField(fieldName).GetValue(null));
        }

        /// <summary>
        /// Empty here, unlike Unity, where Dispose releases the Java reference.
        /// </summary>
        public void Dispose()
        {
        }

        private static object[] Unwrap(object[] args)
        {
            return args.Select(arg => arg is AndroidJavaObject javaObject ? javaObject.instance : arg).ToArray();
        }

        private static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null)
            {
                return (T)(object)new AndroidJavaObject(value.GetType(), value);
            }
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Type.GetType(className), null)
        {
        }
    }
}
