/*
 * Runs YouappiWrapper as a scene object against the YouAPPi classes here, where load() makes a
 * unit available at once and show() plays it at once. The wrapper's units and ready flags are
 * static and outlive each wrapper, so tests read results both through the instance and through
 * those fields.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class YouappiWrapperTests {

	/// <summary>
	/// AddComponent has already run Awake; _active is set before Start so that Start sees it.
	/// </summary>
	private static YouappiWrapper startWrapper() {
		GameObject sceneObject = Scene.create("YouappiWrapper");
		YouappiWrapper wrapper = sceneObject.AddComponent<YouappiWrapper>();
		wrapper._active = true;
		sceneObject.SendMessage("Start");
		return wrapper;
	}

	[Fact]
	public void startLoadsBothVideoUnitsOnlyWhenActive() {
		YouappiWrapper wrapper = startWrapper();
		Assert.Same(wrapper, YouappiWrapper.Instance);
		Assert.True(wrapper.IsInterstitialRewardedReady());
		Assert.True(wrapper.IsVideoRewardedReady());

		// The static units outlive the first wrapper, so they are cleared to check that an
		// inactive one leaves them null and that its show calls do not throw.
		YouappiWrapper.youAppi = null;
		YouappiWrapper.interstitialAd = null;
		YouappiWrapper.interstitialVideoAd = null;
		YouappiWrapper.rewardedVideoAd = null;
		YouappiWrapper inactive = Scene.start<YouappiWrapper>(Scene.create("InactiveWrapper"));
		Assert.Null(YouappiWrapper.youAppi);
		Assert.False(inactive.IsInterstitialReady());
		Assert.False(inactive.IsInterstitialRewardedReady());
		Assert.False(inactive.IsVideoRewardedReady());
		inactive.showYouAppiInterstitialAd();
		inactive.showYouAppiInterstitialVideoAd();
		inactive.showYouAppiRewardedVideoAd();
	}

	[Fact]
	public void startLoadsTheInterstitialAndShowsItAtOnce() {
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		YouappiWrapper wrapper = startWrapper();
		// Put back before the asserts, so later writes reach the real console again.
		Console.SetOut(console);

		Assert.Contains("YouAPPi show inSamplePlacement", written.ToString());
		// Start showed the interstitial and show() clears the unit's availability, so both checks
		// read false.
		Assert.False(wrapper.IsInterstitialReady());
		Assert.False(YouappiWrapper._youappiInterstitialAdsReady);
	}

	[Fact]
	public void interstitialVideoIsShownThenLoadedAgain() {
		YouappiWrapper wrapper = startWrapper();
		int started = 0;
		YouappiWrapper.interstitialVideoAd.AdStarted += (sender, args) => started++;

		wrapper.showYouAppiInterstitialVideoAd();

		Assert.Equal(1, started);
		// After show() only load() makes a unit available again, so true here means the wrapper
		// reloaded it.
		Assert.True(wrapper.IsInterstitialRewardedReady());
		Assert.True(YouappiWrapper._youappiInterstitialVideoAdsReady);
	}

	[Fact]
	public void rewardedVideoIsShownAndRewardedOrLoadedWhenUnavailable() {
		YouappiWrapper wrapper = startWrapper();
		int rewarded = 0;
		YouappiWrapper.rewardedVideoAd.Rewarded += (sender, args) => rewarded++;

		wrapper.showYouAppiRewardedVideoAd();

		Assert.Equal(1, rewarded);
		Assert.True(wrapper.IsVideoRewardedReady());
		Assert.True(YouappiWrapper._youappiRewardedAdsReady);

		// A unit that was never loaded must give no reward; the wrapper is expected to load it
		// instead, so ready turns true.
		YouappiWrapper.rewardedVideoAd = YouappiWrapper.youAppi.rewardedVideo("unloaded");
		YouappiWrapper.rewardedVideoAd.Rewarded += (sender, args) => rewarded++;
		wrapper.showYouAppiRewardedVideoAd();
		Assert.Equal(1, rewarded);
		Assert.True(wrapper.IsVideoRewardedReady());
	}
}
