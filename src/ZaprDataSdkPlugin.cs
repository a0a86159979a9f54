using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class calls the native functions of Zapr Data SDK Android platform
/// </summary>
/// 
public class ZaprDataSdkPlugin : MonoBehaviour {

	private AndroidJavaObject activityContext;
	private AndroidJavaObject zaprDataSdkPlugin;
	private bool isDataSdkDebuggingEnabled = false;
	private bool isRuntimePermissionRequestEnabled = false;
	private string privacyPolicyPageUrl;

	/// <summary>
	/// The debug, permission and privacy-page setters only affect a start that comes after them,
	/// because their values are sent just before the native start. The privacy link is null if it
	/// was never set.
	/// </summary>
	public void startZaprService() {
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");
		// Only call the native function when Context is not null
		if(null != activityContext) {
			zaprDataSdkPlugin.Call("enableDebug", isDataSdkDebuggingEnabled);
			zaprDataSdkPlugin.Call("enableRuntimePermissionRequest", isRuntimePermissionRequestEnabled);
			zaprDataSdkPlugin.Call("setPrivacyPolicyDialogLink", privacyPolicyPageUrl);
			zaprDataSdkPlugin.Call("start", activityContext);
			// Needs FenvitixAdsManagers.Instance and its _iZaprReady image to exist. The indicator
			// turns green once start has been called, not on any confirmation from the SDK.
			FenvitixAdsManagers.Instance._iZaprReady.color = Color.green;
		}
	}

	public void killZaprService() {
		// Each call reads the current activity again and builds a new native plugin object; none
		// is kept between calls.
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");
		// Only call the native function when Context is not null
		if(null != activityContext) {
			zaprDataSdkPlugin.Call("killSdk", activityContext);
		}
	}

	public void optOutOfZaprService() {
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");
		// Only call the native function when Context is not null
		if(null != activityContext) {
			zaprDataSdkPlugin.Call("optOut", activityContext);
		}
	}

	public void optInToZaprService() {
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprDataSdkPlugin = new AndroidJavaObject("com.redbricklane.zapr.unity.data.ZaprDataSdkPlugin");
		// Only call the native function when Context is not null
		if(null != activityContext) {
			zaprDataSdkPlugin.Call("optIn", activityContext);
		}
	}

	public void enableDebug(bool debug) {
		isDataSdkDebuggingEnabled = debug;
	}

	public void enableRuntimePermissionRequest(bool enable) {
		isRuntimePermissionRequestEnabled = enable;
	}

	public void setPrivacyPolicyPageUrl(string url) {
		privacyPolicyPageUrl = url;
	}
}
