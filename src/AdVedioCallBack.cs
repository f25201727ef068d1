/*
 * Connects the native ad layer back to the game. handleResult holds one pending action and runs it
 * only when the reported result is 1, then clears it, so one reward is paid per report. Delayed
 * full-screen requests run as coroutines that call back into Adunion4Unity.AndroidFullAd. A pause
 * timer in Update requests ad "11" once five real seconds pass with no touch. Instance is set in
 * Awake, which Adunion4Unity.Init triggers by adding this component.
 */
using UnityEngine;
using System.Collections;

public class AdVedioCallBack : MonoBehaviour {

    /// <summary>
    /// Only one action is pending at a time; each SetCallback or SetCallbackToMenu replaces the
    /// previous one.
    /// </summary>
    private System.Action callback;

    private static AdVedioCallBack mInstance;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    private bool isPause = false;
    private float timeAtPauseStart = 0f;

    private void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        // Instance points to whichever copy awoke last.
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }
     
    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);
        if (!string.IsNullOrEmpty(result))
        {
            // Any number other than 1 leaves the pending action in place for a later report.
            if (int.Parse(result) == 1)
            {
                Debug.Log("+++AdVedioCallBack");
                if (callback != null)
                {
                    callback();
                    callback = null;
                }

            }
        }
    }

    public void SetCallback(System.Action action)
    {
        callback = action;
    }

    public void SetCallbackToMenu()
    {

        // The reward is paid by handleResult once the native side reports the video watched.
        callback = videoCallBackToMenu;
    }

    public void videoCallBackToMenu()
    {
        PlayerRManager.player.setCoins(PlayerRManager.player.coins + 5000);
        Debug.Log("+++ AddCoins:5000");

        // Scene 0 refreshes the store and any other scene refreshes the play UI, after the same
        // 5000-coin credit.
        if (Application.loadedLevel == 0)
        {
            ShowMessage.msg.showMsg("Get 5000 Coins!");
            Store.storeScript.UpdateStore();
        }
        else
        {
            ShowMessage.msg.showMsg("Get 5000 Coins!");
            PlayUI.playUIScript.updatePlayData();
        }
    }

    #region new_Advideo
    /*01, 调用不同位置广告*/
    IEnumerator delayNomal(string index)// 延迟播放全屏广告
    {
        //全屏广告
        Debug.Log("+++ Ready To Show Nomal Delay" );
        yield return new WaitForSeconds(0.5f);
        Adunion4Unity.Instance.AndroidFullAd(index);

    }

    /// 游戏退出界面广告专用
    IEnumerator delayOver() // 延迟游戏退出广告
    {
        Debug.Log("+++ Ready To Show Over Delay");
        yield return new WaitForSeconds(1.5f);
        Adunion4Unity.Instance.AndroidFullAd("12");     
        
    }
    public void showDelayFull(string index)
    {
        // The string overload of StartCoroutine is what carries the ad index into delayNomal.
        StartCoroutine("delayNomal", index);
    }
    public void showDelayOver()
    {
        StartCoroutine("delayOver"); 
    }

    public void stratPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Started!");
        // realtimeSinceStartup ignores Time.timeScale, so the timer keeps running while the game
        // itself is paused.
        timeAtPauseStart = Time.realtimeSinceStartup;
        isPause = true;
    }

    public void stopPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Stoped!");
        isPause = false;
    }

    void Update()
    {
        if (isPause)
        {
            // For example, if the timer starts at 100.0 and there is no touch, the first frame
            // after 105.0 requests ad "11".
            if (Time.realtimeSinceStartup - timeAtPauseStart > 5f)
            {
                // Clearing the flag first makes the ad request fire once, not on every later
                // frame.
                isPause = false;
                
                Adunion4Unity.Instance.AndroidFullAd("11");//超时继续游戏计时器
            }
        }
        if (isPause)
        {
            // A touch restarts the count, so the five seconds run from the last frame that had a
            // touch.
            if (Input.touchCount > 0)
            {
                Debug.Log("+++ PauseAd Timer Restarted!");
                timeAtPauseStart = Time.realtimeSinceStartup;
            }
        }
    }
    #endregion
}
