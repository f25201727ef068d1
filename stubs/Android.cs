// Plain stand-ins for the Android side that Adunion4Unity reaches by class name: the activity and
// its window, Unity's Android player, the ad SDK (an ad service, not rebuilt: it shows nothing and
// records what it is asked to show) and the logo view. Only the called members.
using System.Collections.Generic;
using UnityEngine;

namespace android.app
{
    public class Activity
    {
        private readonly android.view.Window window = new android.view.Window();

        public android.view.Window getWindow()
        {
            return window;
        }

        public void runOnUiThread(AndroidJavaRunnable action)
        {
            action();
        }
    }
}

namespace android.view
{
    public class Window
    {
        // What is shown over the game.
        public List<object> views = new List<object>();
    }
}

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static android.app.Activity currentActivity = new android.app.Activity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject.Find(objectName).SendMessage(methodName, message);
        }
    }
}

namespace com.offsdk
{
    public class OffSdkApi
    {
        public static List<string> shown = new List<string>();

        private static string handleName;

        public static void init(android.app.Activity activity)
        {
        }

        public static void setHandleName(android.app.Activity activity, string name)
        {
            handleName = name;
        }

        public static void showFullAd(android.app.Activity activity, string type)
        {
            shown.Add("full " + type);
        }

        public static void showVideo(android.app.Activity activity, string type)
        {
            shown.Add("video " + type);
            // The video is watched to the end.
            com.unity3d.player.UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void showExitDialog(android.app.Activity activity, string text)
        {
            shown.Add("dialog " + text);
        }

        public static void toast(string text)
        {
            shown.Add("toast " + text);
        }
    }
}

namespace com.lt.simpleimage
{
    public class SimpleView
    {
        public SimpleView(android.app.Activity activity)
        {
        }

        public void Show(android.view.Window window)
        {
            window.views.Add(this);
        }

        public void Hide(android.view.Window window)
        {
            window.views.Remove(this);
        }
    }
}
