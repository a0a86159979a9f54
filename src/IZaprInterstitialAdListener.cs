/// <summary>
/// Receives the interstitial ad's callbacks from ZaprInterstitialAdPlugin; the game hands it in.
/// </summary>
public interface IZaprInterstitialAdListener {

	void onInterstitialAdReady();

	void onInterstitialAdShown();

	void onInterstitialAdClicked();

	void onInterstitialAdClosed();

	void onInterstitialAdError(string message);
}
