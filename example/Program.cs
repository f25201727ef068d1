// The host's part: builds the scene's objects as a scene would, then calls each ad job as the
// game does and runs the engine's frames.
using System;
using com.offsdk;
using UnityEngine;

GameObject scene = new GameObject();
scene.AddComponent<PlayerRManager>();
scene.AddComponent<ShowMessage>();
scene.AddComponent<Store>();
scene.AddComponent<PlayUI>();

Adunion4Unity ads = Adunion4Unity.Instance;
AdVedioCallBack.Instance.SetCallbackToMenu();
ads.ShowVideoAd("1");

ads.ShowFullScreenAd("3");
ads.ShowFullScreenAd("12");
MonoBehaviour.Frame(1f);
MonoBehaviour.Frame(1f);

AdVedioCallBack.Instance.stratPauseTimer();
MonoBehaviour.Frame(6f);

ads.ShowMaskLogo();
ads.CloseMaskLogo();
ads.ShowToast("Welcome back!");
ads.ExitGame();

foreach (string shown in OffSdkApi.shown)
{
    Console.WriteLine("SDK showed: " + shown);
}
Console.WriteLine("Coins: " + PlayerRManager.player.coins);
