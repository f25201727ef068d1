/*
 * Drives the ad bridge through Adunion4Unity and AdVedioCallBack against the stub SDK and engine.
 * Each test then checks what reached OffSdkApi.shown, the scene scripts' fields and the activity's
 * window. Timed behaviour is checked by stepping MonoBehaviour.Frame so that the clock lands just
 * before and just after each deadline.
 */
using com.offsdk;
using com.unity3d.player;
using UnityEngine;
using Xunit;

// Adunion4Unity is a static singleton, so these tests share it and run one after another.
public class AdTests
{
    private readonly Adunion4Unity ads = Adunion4Unity.Instance;

    /// <summary>
    /// Runs before each test. It empties the SDK record and resets level and touches. The new
    /// scene's Awake calls repoint the static script fields, so coins start at 0. The clock is
    /// never reset, so the timed tests step it only relative to where it stands.
    /// </summary>
    public AdTests()
    {
        OffSdkApi.shown.Clear();
        Application.loadedLevel = 0;
        Input.touchCount = 0;
        GameObject scene = new GameObject();
        scene.AddComponent<PlayerRManager>();
        scene.AddComponent<ShowMessage>();
        scene.AddComponent<Store>();
        scene.AddComponent<PlayUI>();
    }

    [Fact]
    public void InstanceCreatesCallbackObjectOfTheHandleName()
    {
        Assert.Same(GameObject.Find("AdVedioCallBack"), AdVedioCallBack.Instance.gameObject);
    }

    [Fact]
    public void RewardToMenuPaysCoinsOnceVideoIsWatchedAndRefreshesStoreOnMenuElsePlayUI()
    {
        AdVedioCallBack.Instance.SetCallbackToMenu();
        Assert.Equal(0, PlayerRManager.player.coins);
        ads.ShowVideoAd("1");
        // The stub's showVideo sends result "1" at once, so the reward is paid inside ShowVideoAd.
        Assert.Equal(5000, PlayerRManager.player.coins);
        Assert.Equal("Get 5000 Coins!", ShowMessage.msg.text);
        Assert.Equal("5000", Store.storeScript.coinsText);
        Assert.Null(PlayUI.playUIScript.coinsText);

        // Off the menu, the second reward goes to PlayUI (5000 + 5000 = 10000), while Store keeps
        // its first text.
        Application.loadedLevel = 1;
        AdVedioCallBack.Instance.SetCallbackToMenu();
        ads.ShowVideoAd("1");
        Assert.Equal("10000", PlayUI.playUIScript.coinsText);
        Assert.Equal("5000", Store.storeScript.coinsText);
    }

    [Fact]
    public void VideoPaysOnceBySdkResultAndStopsPauseTimer()
    {
        AdVedioCallBack.Instance.stratPauseTimer();
        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.videoCallBackToMenu);
        ads.ShowVideoAd("5");
        Assert.Equal(5000, PlayerRManager.player.coins);
        // A second "1" without a new SetCallback must pay nothing. Neither may "0" or an empty
        // result.
        AdVedioCallBack.Instance.handleResult("1");
        Assert.Equal(5000, PlayerRManager.player.coins);

        AdVedioCallBack.Instance.SetCallback(AdVedioCallBack.Instance.videoCallBackToMenu);
        AdVedioCallBack.Instance.handleResult("0");
        AdVedioCallBack.Instance.handleResult("");
        Assert.Equal(5000, PlayerRManager.player.coins);

        // Six seconds passes the five-second idle wait. If only the video appears in the record,
        // the video stopped the pause timer.
        MonoBehaviour.Frame(6f);
        Assert.Equal(new[] { "video 5" }, OffSdkApi.shown);
    }

    [Fact]
    public void FullScreenAdWaitsHalfSecondAndExitAdOneAndHalf()
    {
        ads.ShowFullScreenAd("3");
        ads.ShowFullScreenAd("12");
        // Ad 3 waits 0.5 s: 0.4 s is short of it and 0.6 s passes it. Ad 12 waits 1.5 s: 1.4 s is
        // short of it and 1.6 s passes it.
        MonoBehaviour.Frame(0.4f);
        Assert.Empty(OffSdkApi.shown);
        MonoBehaviour.Frame(0.2f);
        Assert.Equal(new[] { "full 3" }, OffSdkApi.shown);
        MonoBehaviour.Frame(0.8f);
        Assert.Single(OffSdkApi.shown);
        MonoBehaviour.Frame(0.2f);
        Assert.Equal(new[] { "full 3", "full 12" }, OffSdkApi.shown);
    }

    [Fact]
    public void PauseTimerShowsAdAfterFiveIdleSecondsTouchRestartsStopCancels()
    {
        AdVedioCallBack.Instance.stratPauseTimer();
        MonoBehaviour.Frame(4f);
        Input.touchCount = 1;
        // The touch at 4.5 s restarts the idle count. So at 8.5 s only 4 s have been idle, and at
        // 10 s it is 5.5 s, when ad 11 shows.
        MonoBehaviour.Frame(0.5f);
        Input.touchCount = 0;
        MonoBehaviour.Frame(4f);
        Assert.Empty(OffSdkApi.shown);
        MonoBehaviour.Frame(1.5f);
        Assert.Equal(new[] { "full 11" }, OffSdkApi.shown);

        AdVedioCallBack.Instance.stratPauseTimer();
        AdVedioCallBack.Instance.stopPauseTimer();
        MonoBehaviour.Frame(6f);
        Assert.Single(OffSdkApi.shown);
    }

    [Fact]
    public void MaskLogoShowsOneViewOnTheWindowAndCloseTakesItOff()
    {
        ads.ShowMaskLogo();
        // Two shows must still leave a single view on the window.
        ads.ShowMaskLogo();
        Assert.Single(UnityPlayer.currentActivity.getWindow().views);
        ads.CloseMaskLogo();
        Assert.Empty(UnityPlayer.currentActivity.getWindow().views);
    }

    [Fact]
    public void ToastAndExitDialogReachTheSdkWithTheirText()
    {
        ads.ShowToast("hi");
        ads.ExitGame();
        Assert.Equal(new[] { "toast hi", "dialog Are you sure exit game?" }, OffSdkApi.shown);
    }
}
