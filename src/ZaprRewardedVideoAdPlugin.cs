using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class calls the native functions of Zapr Reward Ad Android platform to load and show the ads
/// When the state of ad is changed the callbacks are sent to the specified gameobject
/// </summary>
/// 
public class ZaprRewardedVideoAdPlugin : MonoBehaviour
{

	private AndroidJavaObject activityContext;
	private AndroidJavaObject zaprRewardedVideoAdPlugin;
	private bool isTestMode;
	private IZaprRewardedVideoAdListener rewardListener;
	private IZaprAdStatusListener mAdStatusListener;
	private string customAdServerUrl;
	private bool isPreCachingEnabled = true;
	private bool isCloseButtonEnabled = false;

	private int userAge = -1;
	private bool permissionRequestEnabled = false;
	private string userGender;

	void Awake() {
		// The activity and native plugin are fetched once here and reused by every later call.
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprRewardedVideoAdPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.video.ZaprRewardedVideoPlugin");
	}

	/// <summary>
	/// Loads the reward video ad from server
	/// </summary>
	/// <param name="adUnitId">adUnit id of the requested ad request</param>
	/// <param name="rewardVideoAdListener">Object used to send callbacks when state of ad is changed</param>
	public void loadVideoAd(string adUnitId, IZaprRewardedVideoAdListener rewardVideoAdListener) {
		// Registers listener
		rewardListener = rewardVideoAdListener;
		// A null ad unit is logged and also reported through the listener passed in, if it is not
		// null.
		if(null != adUnitId) {
			// Name of the GameObject to which the plugin is attached to
			string gameObjName = gameObject.name;
			// Enables test mode if specified
			if(isTestMode) {
				zaprRewardedVideoAdPlugin.Call("setTestModeEnabled", isTestMode);
			}
			// Enables precaching if specified
			if(!isPreCachingEnabled) {
				zaprRewardedVideoAdPlugin.Call("setPreCachingEnabled", isPreCachingEnabled);
			}
			if (null != customAdServerUrl) {
				zaprRewardedVideoAdPlugin.Call("setAdServerUrl", customAdServerUrl);
			}
			if (permissionRequestEnabled) {
				zaprRewardedVideoAdPlugin.Call("setPermissionRequestEnabled", permissionRequestEnabled);
			}
			// An age of -1 means unset. User info is sent if either an age or a gender was given.
			if (userAge > 0 || null != userGender) {
				zaprRewardedVideoAdPlugin.Call("setUserInfo", userAge, userGender);
			}
			// The close-button flag is always sent, and it is false unless
			// enableVideoAdCloseButton turned it on.
			zaprRewardedVideoAdPlugin.Call("enableVideoAdCloseButton", isCloseButtonEnabled);
			zaprRewardedVideoAdPlugin.Call("loadVideoAd", activityContext, adUnitId, gameObjName);
		} else {
			// Ad request requires a valid Ad unit id
			Debug.Log("AdUnit Id is invalid");
			if(null != rewardVideoAdListener) {
				// Sends the error when the ad request has invalid ad unit id
				rewardVideoAdListener.onRewardVideoError("AdUnitId is invalid");
			}
		}
	}

	public void setAdStatusListener(IZaprAdStatusListener adStatusListener) {
		mAdStatusListener = adStatusListener;
	}

	/// <summary>
	/// Caches the reward video ad.
	/// </summary>
	public void cacheVideoAd() {
		zaprRewardedVideoAdPlugin.Call("cacheVideoAd");
	}

	/// <summary>
	/// Shows the reward video ad after is is cached.
	/// </summary>
	public void showVideoAd() {
		zaprRewardedVideoAdPlugin.Call("showVideoAd");
	}

	/// <summary>
	/// Destroy the native video ad
	/// </summary>
	public void destroy() {
		if(null != zaprRewardedVideoAdPlugin) {
			zaprRewardedVideoAdPlugin.Call("destroyVideoAd");
		}
	}

	/// <summary>
	/// Sets the log level displayed on the device
	/// </summary>
	/// <param name="logLevel">valid log level strings - verbose, debug, info, warn, error and none</param>
	public void setLogLevel(string logLevel) {
		if(null != logLevel) {
			logLevel = logLevel.ToLower();
			// Matching ignores case; a null or unknown level is dropped without a message.
			if(logLevel.Equals("verbose") || logLevel.Equals("debug") || logLevel.Equals("info") ||
				logLevel.Equals("warn") || logLevel.Equals("error") || logLevel.Equals("none")) {
				zaprRewardedVideoAdPlugin.Call("setLogLevel", logLevel);
			}
		}
	}

	/// <summary>
	/// To enable/disable pre-caching of video ad
	/// </summary>
	/// <param name="enablePreCaching">Flag to enable or disable pre-caching of video ad</param>
	public void setPreCachingEnabled(bool enablePreCaching) {
		isPreCachingEnabled = enablePreCaching;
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

	public void enableVideoAdCloseButton(bool enable) {
		isCloseButtonEnabled = enable;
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
	private void onZaprRewardVideoAdResponseReceived(string vastXml) {
		if(null != rewardListener) {
			// Called when an ad response is returned from server for reward video ad
			rewardListener.onRewardVideoResponseReceived(vastXml);
		}
	}

	private void onZaprRewardVideoAdReady(string vastXml) {
		if(null != rewardListener) {
			// Called when a reward video ad receives response from the server
			rewardListener.onRewardVideoReady(vastXml);
		}
	}

	private void onZaprRewardVideoAdStarted(string message) {
		if(null != rewardListener) {
			// Called when a reward video ad has started
			rewardListener.onRewardVideoStarted();
		}
	}

	private void onZaprRewardVideoAdClicked(string message) {
		if(null != rewardListener) {
			// Called when a reward video ad is clicked
			rewardListener.onRewardVideoClicked();
		}
	}

	private void onZaprRewardVideoAdFinished(string message) {
		if(null != rewardListener) {
			// Called when a reward video ad is complete
			rewardListener.onRewardVideoFinished();
		}
	}

	private void onZaprRewardVideoPlayerClosed(string message) {
		if(null != rewardListener) {
			// Called when a reward video ad is closed
			rewardListener.onRewardVideoPlayerClosed();
		}
	}

	private void onZaprRewardVideoAdError(string error) {
		if(null != rewardListener) {
			// Called when no ads available or an error occured while attempting to load an ad
			rewardListener.onRewardVideoError(error);
		}
	}

	private void onZaprRewardVideoAdGratified(string response) {
		if(null != rewardListener) {
			// Called when a reward video ad is gratified
			string[] separators = {"|"};
			// Expects "name|amount", e.g. "coins|50" gives ("coins", 50.0). A response without "|"
			// or with an amount that does not parse throws. The amount is read with "." as the decimal
			// separator, whatever the current culture.
			string[] split = response.Split(separators, System.StringSplitOptions.None);
			rewardListener.onRewardVideoGratified(split[0], double.Parse(split[1], System.Globalization.CultureInfo.InvariantCulture));
		}
	}

	private void onZaprRewardVideoAdAlreadyLoaded(string adUnitId) {
		if (null != mAdStatusListener) {
			mAdStatusListener.onAdAlreadyLoaded(adUnitId);
		}
	}

	/// <summary>
	/// Expects "code|text" in the same format as the interstitial plugin; a response without "|" or
	/// with a non-integer code throws.
	/// </summary>
	private void onZaprRewardVideoAdRequestBlocked(string response) {
		if (null != mAdStatusListener) {
			string[] separators = {"|"};
			string[] split = response.Split(separators, System.StringSplitOptions.None);
			mAdStatusListener.onAdRequestBlocked(int.Parse(split[0]), split[1]);
		}
	}
}
