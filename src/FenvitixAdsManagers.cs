using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's ads manager; ZaprDataSdkPlugin turns its _iZaprReady image green once the Zapr data
/// service is started.
/// </summary>
public class FenvitixAdsManagers : MonoBehaviour {
	//SINGLETON
	public static FenvitixAdsManagers Instance = null;

	public Image _iZaprReady;

	void Awake(){
		Instance = this;
	}
}
