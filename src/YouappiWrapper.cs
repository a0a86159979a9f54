/*
 * Wraps the YouAppi SDK for three ad units: an interstitial, an interstitial video and a rewarded
 * video. Start creates the SDK, subscribes handlers to each unit's events, then loads all three.
 * The handlers keep static ready flags current and request new loads after shows or failures. The
 * public methods ask each unit's isAvailable before showing it. All unit fields and flags are
 * static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;
using YouAPPiSDK.Api;

public class YouappiWrapper:MonoBehaviour{
	//SINGLETON
	public static YouappiWrapper Instance = null;

	/// <summary>
	/// When false, Start returns before anything is created, so the ad fields stay null, every
	/// Is...Ready method returns false and every show method does nothing.
	/// </summary>
	public bool _active;

	private const string accessToken = "YOUR_YOUAPPI_ACCESS_TOKEN";
	public Image _interstitialReadyImage;
	public Image _videoAdsReadyImage;
	public static YouAppi youAppi;
	public static YAInterstitialAd interstitialAd;
	public static YAInterstitialVideoAd interstitialVideoAd;
	public static YARewardedVideoAd rewardedVideoAd;
	/// <summary>
	/// These flags are only written by the event handlers; the Is...Ready methods ask the SDK's
	/// isAvailable instead.
	/// </summary>
	public static bool _youappiRewardedAdsReady = false;
	public static bool _youappiInterstitialAdsReady = false;
	public static bool _youappiInterstitialVideoAdsReady = false;

	void Awake(){
		Instance = this;
	}

	public void ClearText(){

	}

	// Use this for initialization
	void Start(){
		if (!_active) {
			return;
		}
		// initialize api, pass your token and dev/production flag
		youAppi = new YouAppi();
		// Must run before the ad units are requested from youAppi below.
		youAppi.initialize (accessToken, false);

		// GDPR setters
		youAppi.userConsent = true; // User agreed to your service agreement and gave consent 
		youAppi.ageRestrictedUser = true;

		interstitialAd = youAppi.interstitialAd("inSamplePlacement");

		// A successful interstitial load shows it at once, so it appears without any caller
		// asking.
		interstitialAd.LoadSuccess += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiInterstitialAdsReady = true;
			interstitialAd.show();
		};
		interstitialAd.LoadFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiInterstitialAdsReady = false;
		};
		interstitialAd.AdStarted += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		// The interstitial handlers never call load again, so after one ad ends or fails, this
		// code requests no further interstitial.
		interstitialAd.AdEnded += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiInterstitialAdsReady = false;
		};
		interstitialAd.CardShow += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialAd.CardClose += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialAd.ShowFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiInterstitialAdsReady = false;
		};
		interstitialAd.AdClick += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};

		//Interstitial video
		interstitialVideoAd = youAppi.interstitialVideo("ivSamplePlacement");

		interstitialVideoAd.LoadSuccess += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiInterstitialVideoAdsReady = true;
		};
		interstitialVideoAd.LoadFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiInterstitialVideoAdsReady = false;
		};
		interstitialVideoAd.AdStarted += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialVideoAd.AdEnded += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiInterstitialVideoAdsReady = false;
			// Reloading after each end or show failure keeps an interstitial video fetched for the
			// next show.
			interstitialVideoAd.load();
		};
		interstitialVideoAd.VideoStart += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialVideoAd.VideoEnd += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiInterstitialVideoAdsReady = false;
		};
		interstitialVideoAd.CardShow += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialVideoAd.CardClose += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		interstitialVideoAd.ShowFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiInterstitialVideoAdsReady = false;
			interstitialVideoAd.load();
		};
		interstitialVideoAd.AdClick += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};

		//Rewarded video
		rewardedVideoAd = youAppi.rewardedVideo ("RwSamplePlacement");

		// Both outcomes of a rewarded load also request another interstitial video, on top of the
		// load Start issues for it.
		rewardedVideoAd.LoadSuccess += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiRewardedAdsReady = true;
			interstitialVideoAd.load();
		};
		rewardedVideoAd.LoadFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiRewardedAdsReady = false;
			interstitialVideoAd.load();
		};
		rewardedVideoAd.AdStarted += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		rewardedVideoAd.AdEnded += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		rewardedVideoAd.Rewarded += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		rewardedVideoAd.VideoStart += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		// The rewarded unit reloads when its video ends, not on AdEnded, and also after a show
		// failure.
		rewardedVideoAd.VideoEnd += (object sender, AdUnitEventArg AdUnitEventArg) => {
			_youappiRewardedAdsReady = false;
			rewardedVideoAd.load();
		};
		rewardedVideoAd.CardShow += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		rewardedVideoAd.CardClose += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};
		rewardedVideoAd.ShowFailure += (object sender, ErrorEventArgs ErrorEventArgs) => {
			_youappiRewardedAdsReady = false;
			rewardedVideoAd.load();
		};
		rewardedVideoAd.AdClick += (object sender, AdUnitEventArg AdUnitEventArg) => {
		};

		// Loads start only after every handler is attached, so no load result arrives unhandled.
		interstitialAd.load();
		interstitialVideoAd.load();
		rewardedVideoAd.load();
	}

	//Interstitial
	public bool IsInterstitialReady(){
		if (interstitialAd != null) {
			return interstitialAd.isAvailable();
		} else {
			return false;
		}
	}

	//Interstitial video
	public bool IsInterstitialRewardedReady(){
		if (interstitialVideoAd != null) {
			return interstitialVideoAd.isAvailable();
		} else {
			return false;
		}
	}

	//Rewarded video
	public bool IsVideoRewardedReady(){
		if (rewardedVideoAd != null) {
			return rewardedVideoAd.isAvailable();
		} else {
			return false;
		}
	}

	public void showYouAppiInterstitialAd(){

		if (interstitialAd != null && interstitialAd.isAvailable()) {
			interstitialAd.show ();
		}
	}

	public void showYouAppiInterstitialVideoAd(){

		if (interstitialVideoAd != null && interstitialVideoAd.isAvailable()) {
			interstitialVideoAd.show ();
		}
	}

	public void showYouAppiRewardedVideoAd(){

		if (rewardedVideoAd == null) {
			return;
		}
		if (rewardedVideoAd.isAvailable()) {
			rewardedVideoAd.show ();
		} else {
			// When nothing is available this only requests a load; the caller must call again
			// after it finishes for an ad to appear.
			rewardedVideoAd.load();
		}
	}
}
