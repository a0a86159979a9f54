/*
 * Checks ZaprRewardedVideoAdPlugin the same way as the interstitial: the native calls recorded in
 * order show which settings a load sends, and messages sent by name to the Rewarded object show
 * what reaches the listeners, including how a reward amount is read from its text.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ZaprRewardedVideoAdPluginTests {

	[Fact]
	public void loadSendsTheSettingsThatWereSet() {
		ZaprRewardedVideoAdPlugin plugin = Scene.start<ZaprRewardedVideoAdPlugin>(Scene.create("Rewarded"));

		plugin.loadVideoAd("unit", null);
		// With nothing set, a load still turns the close button off first; the last argument
		// matches the object's name.
		Assert.Equal(new[] { "enableVideoAdCloseButton(False)", "loadVideoAd(activity, unit, Rewarded)" }, Scene.sent());

		AndroidJavaObject.calls.Clear();
		plugin.setTestModeEnabled(true);
		plugin.setPreCachingEnabled(false);
		plugin.setAdServerUrl("ads.test");
		plugin.enableRuntimePermissionRequest(true);
		plugin.setUserInfo(119, "f");
		plugin.setUserInfo(120, null);
		// As with the interstitial, ages 120 and 0 without a gender send nothing new, so 119 with
		// f goes out.
		plugin.setUserInfo(0, null);
		plugin.enableVideoAdCloseButton(true);
		plugin.loadVideoAd("unit", null);
		Assert.Equal(new[] { "setTestModeEnabled(True)", "setPreCachingEnabled(False)", "setAdServerUrl(ads.test)", "setPermissionRequestEnabled(True)",
			"setUserInfo(119, f)", "enableVideoAdCloseButton(True)", "loadVideoAd(activity, unit, Rewarded)" }, Scene.sent());
	}

	[Fact]
	public void nullAdUnitIsReportedAndNothingSent() {
		ZaprRewardedVideoAdPlugin plugin = Scene.start<ZaprRewardedVideoAdPlugin>(Scene.create("Rewarded"));
		Listener listener = new Listener();

		plugin.loadVideoAd(null, listener);
		plugin.loadVideoAd(null, null);

		// The listener hears the invalid unit once; the call without a listener neither sends nor
		// throws.
		Assert.Equal(new[] { "error AdUnitId is invalid" }, listener.heard);
		Assert.Empty(AndroidJavaObject.calls);
	}

	[Fact]
	public void cacheShowDestroyAndLogLevel() {
		ZaprRewardedVideoAdPlugin plugin = Scene.start<ZaprRewardedVideoAdPlugin>(Scene.create("Rewarded"));

		plugin.cacheVideoAd();
		plugin.showVideoAd();
		plugin.destroy();
		plugin.setLogLevel("Debug");
		// Debug is lowercased to debug, and the unknown level loud sends nothing.
		plugin.setLogLevel("loud");

		Assert.Equal(new[] { "cacheVideoAd()", "showVideoAd()", "destroyVideoAd()", "setLogLevel(debug)" }, Scene.sent());
	}

	[Fact]
	public void zaprMessagesReachTheListeners() {
		ZaprRewardedVideoAdPlugin plugin = Scene.start<ZaprRewardedVideoAdPlugin>(Scene.create("Rewarded"));
		Listener listener = new Listener();
		// These come before the load, so no listener is set yet and nothing is heard.
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdStarted", "");
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdRequestBlocked", "3|limit");

		plugin.loadVideoAd("unit", listener);
		plugin.setAdStatusListener(listener);
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdResponseReceived", "<VAST/>");
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdReady", "<VAST/>");
		foreach (string message in new[] { "onZaprRewardVideoAdStarted", "onZaprRewardVideoAdClicked", "onZaprRewardVideoAdFinished", "onZaprRewardVideoPlayerClosed" }) {
			GameObject.Find("Rewarded").SendMessage(message, "");
		}
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdError", "no fill");
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdGratified", "coins|50");
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under German culture the dot groups thousands, so a culture-bound parse reads 2.5 as 25;
		// expecting 2.5 means the amount is read without the current culture. The old culture is
		// put back right after.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdGratified", "coins|2.5");
		CultureInfo.CurrentCulture = culture;
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdAlreadyLoaded", "unit");
		GameObject.Find("Rewarded").SendMessage("onZaprRewardVideoAdRequestBlocked", "3|limit");

		Assert.Equal(new[] { "response <VAST/>", "ready <VAST/>", "started", "clicked", "finished", "closed", "error no fill",
			"gratified coins 50", "gratified coins 2.5", "already loaded unit", "blocked 3 limit" }, listener.heard);
	}
}
