/*
 * Checks, by the recorded native calls, that ZaprDataSdkPlugin sends its settings before start,
 * turns the ads manager's indicator green on start, and sends nothing when its object is created
 * with false.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ZaprDataSdkPluginTests {

	private static Image startAdsManager() {
		GameObject adsManager = Scene.create("AdsManager");
		// AddComponent runs Awake, which makes this manager FenvitixAdsManagers.Instance, the one
		// whose _iZaprReady image is the indicator.
		FenvitixAdsManagers manager = adsManager.AddComponent<FenvitixAdsManagers>();
		manager._iZaprReady = adsManager.AddComponent<Image>();
		return manager._iZaprReady;
	}

	[Fact]
	public void startSendsSettingsThenStartAndTurnsIndicatorGreen() {
		Image indicator = startAdsManager();
		ZaprDataSdkPlugin plugin = Scene.start<ZaprDataSdkPlugin>(new GameObject("ZaprData"));
		plugin.enableDebug(true);
		plugin.enableRuntimePermissionRequest(true);
		plugin.setPrivacyPolicyPageUrl("privacy.html");

		plugin.startZaprService();

		Assert.Equal(new[] { "enableDebug(True)", "enableRuntimePermissionRequest(True)", "setPrivacyPolicyDialogLink(privacy.html)", "start(activity)" }, Scene.sent());
		// The fourth call, start, goes to the plugin's Java class.
		Assert.Equal("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin", AndroidJavaObject.calls[3].className);
		Assert.Equal(Color.green, indicator.color);
	}

	[Fact]
	public void nothingIsSentWithoutActivity() {
		Image indicator = startAdsManager();
		ZaprDataSdkPlugin plugin = Scene.start<ZaprDataSdkPlugin>(Scene.create("ZaprData", false));

		plugin.startZaprService();
		plugin.killZaprService();
		plugin.optOutOfZaprService();
		plugin.optInToZaprService();

		Assert.Empty(AndroidJavaObject.calls);
		// new Color() is all zeros, the color of an image that was never set.
		Assert.Equal(new Color(), indicator.color);
	}

	[Fact]
	public void killOptOutAndOptInSendTheActivity() {
		ZaprDataSdkPlugin plugin = Scene.start<ZaprDataSdkPlugin>(Scene.create("ZaprData"));

		plugin.killZaprService();
		plugin.optOutOfZaprService();
		plugin.optInToZaprService();

		// Each call passes the activity as its only argument.
		Assert.Equal(new[] { "killSdk(activity)", "optOut(activity)", "optIn(activity)" }, Scene.sent());
	}
}
