using UnityEngine;
using UnityEngine.UI;

public class ZaprUiUtils : MonoBehaviour
{

	private AndroidJavaObject activityContext;
	private AndroidJavaObject zaprUiUtils;

	void Awake() {
		activityContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		zaprUiUtils = new AndroidJavaObject("com.redbricklane.zapr.unity.banner.ZaprUiUtils");
	}

	/// <summary>
	/// Does nothing if no activity was found at Awake; the activity is not read again here.
	/// </summary>
	public void updateUi() {
		if(null != activityContext) {
			zaprUiUtils.Call("updateUi", activityContext);
		}
	}

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
