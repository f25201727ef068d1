/*
 * Wraps the Android ad library behind a lazily built singleton that talks to Java through
 * AndroidJavaClass and AndroidJavaObject. The first Instance access runs Init. Init loads the
 * library class, takes the current activity from UnityPlayer, calls init and caches the window. It
 * then names a new GameObject, passes that name to setHandleName and adds AdVedioCallBack to it.
 * Full-screen requests go through that component's coroutines and return here to AndroidFullAd
 * after a delay. Video requests stop the pause timer first. The mask logo is shown and hidden on
 * the Android UI thread, guarded by isShowMask.
 */
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity mInstance;
    private readonly string AndroidAdClassName = "com.offsdk.OffSdkApi";
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

    private bool isShowMask = false;

    // unity3d->android
    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaObject mAndroidMaskView;
    private AndroidJavaObject mActivity; // android.app.Activity
    private AndroidJavaObject mWindow;
    public static Adunion4Unity Instance
    {
        get
        {
            if (mInstance == null)
            {
                // mInstance is assigned before Init runs, so Init runs once per created instance.
                mInstance = new Adunion4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }

    private void Init()
    {
        if (null == mAndroidAdClass)
        {
            mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
        }

        if(null == mActivity)
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        if (null != mAndroidAdClass && null != mActivity)
        {
            mAndroidAdClass.CallStatic("init", mActivity);
        }

        if (null == mWindow && null != mActivity)
        {
            mWindow = mActivity.Call<AndroidJavaObject>("getWindow");
        }
        // The name set here is the same string handed to setHandleName, which keeps the registered
        // handler name and the object in step.
        GameObject go = new GameObject();
        go.name = "AdVedioCallBack";
        SetHandleName(go.name);
        // AddComponent runs Awake at once, so AdVedioCallBack.Instance is already set when this
        // getter returns.
        go.AddComponent<AdVedioCallBack>();
    }

    private void SetHandleName(string name)
    {
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }

    public void ShowBanner(string position)
    {
    }

    public void CloseBanner()
    {
    }
    
    public void ShowFullScreenAd(string type)
    {
        // Type "12" takes the 1.5-second exit path and every other type takes the 0.5-second path;
        // both end in AndroidFullAd.
        if (type != "12")
        {
            AdVedioCallBack.Instance.showDelayFull(type);
        }
        else
        {
           AdVedioCallBack.Instance.showDelayOver(); 
        }
    }

    public void AndroidFullAd(string type)
    {
        Debug.Log("+++ ShowFullScreenAd: " + type);
        mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
    }

    public void ShowVideoAd(string type)
    {
        // Stopping the pause timer keeps Update from requesting ad "11" while the video is
        // requested.
        AdVedioCallBack.Instance.stopPauseTimer();

        Debug.Log("+++ ShowVideoAd: " + type);
        mAndroidAdClass.CallStatic("showVideo", mActivity, type);
         
    }

    public void MoreGame()
    {
    }
    
    public void ExitGame()
    {
        // This is the only call that checks the library class for null before using it.
        if (null != mAndroidAdClass)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }

    public void ShowMaskLogo()
    {
        // Repeated calls do nothing until CloseMaskLogo clears the flag.
        if (!isShowMask)
        {
            isShowMask = true;
            // The native view is created and shown on the Android UI thread through runOnUiThread.
            mActivity.Call("runOnUiThread", new AndroidJavaRunnable(ShowMask));
        }
    }
    private void ShowMask()
    {
        if (null == mAndroidMaskView)
        {
            mAndroidMaskView = new AndroidJavaObject("com.lt.simpleimage.SimpleView", mActivity);
        }

        if (null != mAndroidMaskView)
        {
            mAndroidMaskView.Call("Show",mWindow);
        }
    }

    private void HideMask()
    {
        // Creates the view if none exists yet, so Hide always has an object to act on with the
        // cached window.
        if (null == mAndroidMaskView)
        {
            mAndroidMaskView = new AndroidJavaObject("com.lt.simpleimage.SimpleView", mActivity);
        }

        if (null != mAndroidMaskView)
        {
            mAndroidMaskView.Call("Hide",mWindow);
        }
    }

    public void CloseMaskLogo()
    {
       if (isShowMask)
        {
            isShowMask = false;
            mActivity.Call("runOnUiThread", new AndroidJavaRunnable(HideMask));
        }
      
    }

    public void ShowToast(string s)
    {
        Debug.Log("+++Show Tosat：" + s);
        // Unlike the other calls, toast receives no activity argument.
        mAndroidAdClass.CallStatic("toast", s);
    }
}
