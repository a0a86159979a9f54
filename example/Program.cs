// The start: does what the Unity engine and its Android player do for a scene holding the scripts,
// then starts the Zapr data service as the game's start-up does and prints the ad state.
using System;
using UnityEngine;
using UnityEngine.UI;

new AndroidJavaClass("com.unity3d.player.UnityPlayer").SetStatic("currentActivity", new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity"));

GameObject adsManager = new GameObject("AdsManager");
adsManager.AddComponent<FenvitixAdsManagers>()._iZaprReady = adsManager.AddComponent<Image>();

GameObject youappi = new GameObject("YouappiWrapper");
youappi.AddComponent<YouappiWrapper>()._active = true;

GameObject zapr = new GameObject("ZaprPlugins");
ZaprDataSdkPlugin zaprDataSdk = zapr.AddComponent<ZaprDataSdkPlugin>();
zapr.AddComponent<ZaprInterstitialAdPlugin>();
zapr.AddComponent<ZaprRewardedVideoAdPlugin>();
zapr.AddComponent<ZaprUiUtils>();

foreach (GameObject sceneObject in new[] { adsManager, youappi, zapr }) {
	sceneObject.SendMessage("Start");
}

zaprDataSdk.startZaprService();

Console.WriteLine("Interstitial ready: " + YouappiWrapper.Instance.IsInterstitialReady());
Console.WriteLine("Interstitial video ready: " + YouappiWrapper.Instance.IsInterstitialRewardedReady());
Console.WriteLine("Rewarded video ready: " + YouappiWrapper.Instance.IsVideoRewardedReady());
Console.WriteLine("_iZaprReady: " + FenvitixAdsManagers.Instance._iZaprReady.color);
