/// <summary>
/// Receives the reward video ad's callbacks from ZaprRewardedVideoAdPlugin; the game hands it in.
/// </summary>
public interface IZaprRewardedVideoAdListener {

	void onRewardVideoResponseReceived(string vastXml);

	void onRewardVideoReady(string vastXml);

	void onRewardVideoStarted();

	void onRewardVideoClicked();

	void onRewardVideoFinished();

	void onRewardVideoPlayerClosed();

	void onRewardVideoError(string error);

	void onRewardVideoGratified(string name, double amount);
}
