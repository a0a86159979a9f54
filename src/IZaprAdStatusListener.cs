/// <summary>
/// Told by the Zapr ad plugins when an ad is already loaded or a request is blocked; the game hands
/// it in.
/// </summary>
public interface IZaprAdStatusListener {

	void onAdAlreadyLoaded(string adUnitId);

	void onAdRequestBlocked(int code, string message);
}
