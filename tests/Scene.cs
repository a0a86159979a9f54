/*
 * Gives the tests a scene set up the way the program's start does it, and a way to read back the
 * native calls that were sent. Each test first stores the activity in the player class's static
 * field and empties the call log. It then adds a component and sends Start. Listener writes each
 * callback down as a short string in heard, so a test can check both the order and the arguments.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and YouappiWrapper keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets objects up the way the start does, and reads the native calls that were sent.
/// </summary>
static class Scene {
	/// <summary>
	/// All tests use this one object, and it prints by its class name, so a recorded call reads as,
	/// for example, "start(activity)".
	/// </summary>
	public static readonly AndroidJavaObject activity = new AndroidJavaObject("activity");

	public static GameObject create(string name, bool withActivity = true) {
		// When withActivity is false, null is stored here, so a test can start a plugin with no
		// current activity.
		new AndroidJavaClass("com.unity3d.player.UnityPlayer").SetStatic("currentActivity", withActivity ? activity : null);
		// Clearing the log here means sent() returns only the calls made after this object was
		// created.
		AndroidJavaObject.calls.Clear();
		return new GameObject(name);
	}

	public static T start<T>(GameObject sceneObject) where T : MonoBehaviour, new() {
		// AddComponent runs Awake before this Start message, which is the engine's order.
		T component = sceneObject.AddComponent<T>();
		sceneObject.SendMessage("Start");
		return component;
	}

	public static List<string> sent() {
		return AndroidJavaObject.calls.Select(call => call.ToString()).ToList();
	}
}

/// <summary>
/// A game's listener that writes down each callback it gets.
/// </summary>
class Listener : IZaprInterstitialAdListener, IZaprRewardedVideoAdListener, IZaprAdStatusListener {
	public readonly List<string> heard = new List<string>();

	public void onInterstitialAdReady() { heard.Add("ready"); }
	public void onInterstitialAdShown() { heard.Add("shown"); }
	public void onInterstitialAdClicked() { heard.Add("clicked"); }
	public void onInterstitialAdClosed() { heard.Add("closed"); }
	public void onInterstitialAdError(string message) { heard.Add("error " + message); }
	public void onRewardVideoResponseReceived(string vastXml) { heard.Add("response " + vastXml); }
	public void onRewardVideoReady(string vastXml) { heard.Add("ready " + vastXml); }
	public void onRewardVideoStarted() { heard.Add("started"); }
	public void onRewardVideoClicked() { heard.Add("clicked"); }
	public void onRewardVideoFinished() { heard.Add("finished"); }
	public void onRewardVideoPlayerClosed() { heard.Add("closed"); }
	public void onRewardVideoError(string error) { heard.Add("error " + error); }
	/// <summary>
	/// InvariantCulture makes an amount of 2.5 read "2.5" on any machine locale.
	/// </summary>
	public void onRewardVideoGratified(string name, double amount) { heard.Add("gratified " + name + " " + amount.ToString(CultureInfo.InvariantCulture)); }
	public void onAdAlreadyLoaded(string adUnitId) { heard.Add("already loaded " + adUnitId); }
	public void onAdRequestBlocked(int code, string message) { heard.Add("blocked " + code + " " + message); }
}
