/*
 * Checks ZaprInterstitialAdPlugin by comparing the native calls recorded in order with what a load
 * should send, showing that settings made before a load go out with it, and that Zapr messages
 * sent by name to the plugin's object reach the listeners handed in.
 */
using UnityEngine;
using Xunit;

public class ZaprInterstitialAdPluginTests {

	[Fact]
	public void loadSendsTheSettingsThatWereSet() {
		ZaprInterstitialAdPlugin plugin = Scene.start<ZaprInterstitialAdPlugin>(Scene.create("Interstitial"));

		plugin.loadInterstitialAd("unit", null);
		// With nothing set, a load still sends the #DD000000 background color first; the last
		// argument matches the object's name.
		Assert.Equal(new[] { "setBackgroundColor(#DD000000)", "loadInterstitialAd(activity, unit, Interstitial)" }, Scene.sent());

		AndroidJavaObject.calls.Clear();
		plugin.setTestModeEnabled(true);
		plugin.setAdServerUrl("ads.test");
		plugin.enableRuntimePermissionRequest(true);
		plugin.setUserInfo(119, "f");
		// Ages 120 and 0 without a gender are expected to send nothing new, so the earlier 119 and
		// f are what goes out.
		plugin.setUserInfo(120, null);
		plugin.setUserInfo(0, null);
		plugin.setInterstitialAdBackgroundColor("#FF000000");
		plugin.loadInterstitialAd("unit", null);
		Assert.Equal(new[] { "setTestModeEnabled(True)", "setAdServerUrl(ads.test)", "setPermissionRequestEnabled(True)", "setUserInfo(119, f)",
			"setBackgroundColor(#FF000000)", "loadInterstitialAd(activity, unit, Interstitial)" }, Scene.sent());

		AndroidJavaObject.calls.Clear();
		plugin.loadInterstitialAd(null, null);
		// A null ad unit sends nothing, not even the stored settings.
		Assert.Empty(AndroidJavaObject.calls);
	}

	[Fact]
	public void userInfoIsSentOnceAnAgeOrGenderIsSet() {
		ZaprInterstitialAdPlugin plugin = Scene.start<ZaprInterstitialAdPlugin>(Scene.create("Interstitial"));

		plugin.setUserInfo(30, null);
		plugin.loadInterstitialAd("unit", null);
		plugin.setUserInfo(-1, "m");
		plugin.loadInterstitialAd("unit", null);

		// Age and gender are kept apart: 30 goes out with a null gender, then -1 keeps 30 and only
		// adds m.
		Assert.Equal(new[] { "setUserInfo(30, null)", "setUserInfo(30, m)" }, Scene.sent().FindAll(call => call.StartsWith("setUserInfo")));
	}

	[Fact]
	public void showDestroyAndLogLevel() {
		ZaprInterstitialAdPlugin plugin = Scene.start<ZaprInterstitialAdPlugin>(Scene.create("Interstitial"));

		plugin.showInterstitialAd();
		plugin.destroy();
		plugin.setLogLevel("WARN");
		plugin.setLogLevel("loud");
		plugin.setLogLevel(null);

		// The level is sent lowercased; an unknown level or null sends nothing.
		Assert.Equal(new[] { "showInterstitialAd()", "destroyInterstitialAd()", "setLogLevel(warn)" }, Scene.sent());
	}

	[Fact]
	public void zaprMessagesReachTheListeners() {
		ZaprInterstitialAdPlugin plugin = Scene.start<ZaprInterstitialAdPlugin>(Scene.create("Interstitial"));
		Listener listener = new Listener();
		// These messages come before any load, so no listener is there to hear them and they must
		// not throw.
		GameObject.Find("Interstitial").SendMessage("onZaprInterstitialAdLoaded", "");
		GameObject.Find("Interstitial").SendMessage("onZaprAdRequestBlocked", "3|limit");

		plugin.loadInterstitialAd("unit", listener);
		plugin.setAdStatusListener(listener);
		foreach (string message in new[] { "onZaprInterstitialAdLoaded", "onZaprInterstitialAdShown", "onZaprInterstitialAdClicked", "onZaprInterstitialAdClosed" }) {
			GameObject.Find("Interstitial").SendMessage(message, "");
		}
		GameObject.Find("Interstitial").SendMessage("onZaprFailedToLoadInterstitialAd", "no fill");
		GameObject.Find("Interstitial").SendMessage("onZaprAdAlreadyLoaded", "unit");
		GameObject.Find("Interstitial").SendMessage("onZaprAdRequestBlocked", "3|limit");

		// The blocked payload 3|limit is split at the bar into code 3 and message limit.
		Assert.Equal(new[] { "ready", "shown", "clicked", "closed", "error no fill", "already loaded unit", "blocked 3 limit" }, listener.heard);
	}
}
