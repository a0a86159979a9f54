using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class calls the native functions of Zapr Interstitial Ad Android platform to load and show the ads
/// When the state of ad is changed the callbacks are sent to the specified gameobject
/// </summary>
/// 
public class ZaprInterstitialAdPlugin : MonoBehaviour {

	private AndroidJavaObject activityContext;
	private AndroidJavaObject zaprInterstitialPlugin;
	private bool isTestMode;
	private IZaprInterstitialAdListener listener;
	private IZaprAdStatusListener mAdStatusListener;
	private GameObject gameObj;
	private string gameObjName;
	private string customAdServerUrl;
	private string backgroundColor = "#DD000000";

	private int userAge = -1;
	private bool permissionRequestEnabled = false;
	private string userGender;

	void Awake() {
		// The activity and native plugin are fetched once here and reused by every later call.
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprInterstitialPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.banner.ZaprInterstitialPlugin");
	}

	/// <summary>
	/// Load the interstitial ad from server
	/// </summary>
	/// <param name="adUnitId">adUnit id of the ad requested</param>
	/// <param name="interstitialListener">Object used to send callbacks when state of ad is changed</param>
	public void loadInterstitialAd(string adUnitId, IZaprInterstitialAdListener interstitialListener) {
		// Registers listener
		listener = interstitialListener;
		// A null ad unit is only logged. The listener has already been replaced but gets no error
		// callback.
		if(null != adUnitId) {
			// Name of the GameObject to which the plugin is attached to
			string gameObjName = gameObject.name;
			// Enables test mode if specified
			if(isTestMode) {
				zaprInterstitialPlugin.Call("setTestModeEnabled", isTestMode);
			}
			if (null != customAdServerUrl) {
				zaprInterstitialPlugin.Call("setAdServerUrl", customAdServerUrl);
			}
			if (permissionRequestEnabled) {
				zaprInterstitialPlugin.Call("setPermissionRequestEnabled", permissionRequestEnabled);
			}
			// An age of -1 means unset. User info is sent if either an age or a gender was given.
			if (userAge > 0 || null != userGender) {
				zaprInterstitialPlugin.Call("setUserInfo", userAge, userGender);
			}
			// The background colour is always sent, and "#DD000000" is used when none was set.
			zaprInterstitialPlugin.Call("setBackgroundColor", backgroundColor);
			zaprInterstitialPlugin.Call("loadInterstitialAd", activityContext, adUnitId, gameObjName);
		} else {
			// Ad request requires a valid Ad unit id
			Debug.Log("AdUnit id is invalid");
		}
	}

	public void setAdStatusListener(IZaprAdStatusListener adStatusListener) {

		mAdStatusListener = adStatusListener;
	}

	/// <summary>
	/// Shows the interstitial ad
	/// </summary>
	public void showInterstitialAd() {
		zaprInterstitialPlugin.Call("showInterstitialAd");
	}

	/// <summary>
	/// Destroy the native interstitial ad
	/// </summary>
	public void destroy() {
		if(null != zaprInterstitialPlugin) {
			zaprInterstitialPlugin.Call("destroyInterstitialAd");
		}
	}

	/// <summary>
	/// Sets the log level displayed on the device
	/// </summary>
	/// <param name="logLevel">valid log level strings - verbose, debug, info, warn, error and none</param>
	public void setLogLevel(string logLevel) {
		// Matching ignores case; a null or unknown level is dropped without a message.
		if(null != logLevel) {
			logLevel = logLevel.ToLower();
			if(logLevel.Equals("verbose") || logLevel.Equals("debug") || logLevel.Equals("info") ||
				logLevel.Equals("warn") || logLevel.Equals("error") || logLevel.Equals("none")) {
				zaprInterstitialPlugin.Call("setLogLevel", logLevel);
			}
		}
	}

	/// <summary>
	/// Enables customized test mode which needs to be set before load the ad
	/// </summary>
	/// <param name="enableTestMode">Flag to enable or disable the test mode</param>
	public void setTestModeEnabled(bool enableTestMode) {
		isTestMode = enableTestMode;
	}

	public void setAdServerUrl(string adServerUrl) {
		customAdServerUrl = adServerUrl;
	}

	public void setInterstitialAdBackgroundColor(string colorString) {
		backgroundColor = colorString;
	}

	public void enableRuntimePermissionRequest(bool enable) {
		permissionRequestEnabled = enable;
	}

	public void setUserInfo(int age, string gender) {
		// An age outside 1 to 119 is ignored and the previous age kept; a null gender keeps the
		// previous gender.
		if (age > 0 && age < 120) {
			userAge = age;
		}
		if (null != gender) {
			userGender = gender;
		}
	}

	/// <summary>
	/// These private handlers are invoked by name from the native side through Unity messaging, so
	/// their names must match what the plugin sends.
	/// </summary>
	private void onZaprInterstitialAdLoaded(string message) {
		if(null != listener) {
			// Called when an interstitial ad is ready to be shown
			listener.onInterstitialAdReady();
		}
	}

	private void onZaprInterstitialAdShown(string message) {
		if(null != listener) {
			// Called when an interstitial ad is shown
			listener.onInterstitialAdShown();
		}
	}

	private void onZaprInterstitialAdClicked(string message) {
		if(null != listener) {
			// Called when an interstitial ad is clicked
			listener.onInterstitialAdClicked();
		}
	}

	private void onZaprInterstitialAdClosed(string message) {
		if(null != listener) {
			// Called when an interstitial ad is closed
			listener.onInterstitialAdClosed();
		}
	}

	private void onZaprFailedToLoadInterstitialAd(string message) {
		if(null != listener) {
			// Called when no ads available or an error occured while attempting to load an ad
			listener.onInterstitialAdError(message);
		}
	}

	private void onZaprAdAlreadyLoaded(string adUnitId) {
		if (null != mAdStatusListener) {
			mAdStatusListener.onAdAlreadyLoaded(adUnitId);
		}
	}

	/// <summary>
	/// Expects "code|text", e.g. "3|limit" gives code 3 and text "limit". A response without "|" or
	/// with a non-integer code throws here.
	/// </summary>
	private void onZaprAdRequestBlocked(string response) {
		if (null != mAdStatusListener) {
			string[] separators = {"|"};
			string[] split = response.Split(separators, System.StringSplitOptions.None);
			mAdStatusListener.onAdRequestBlocked(int.Parse(split[0]), split[1]);
		}
	}
}
