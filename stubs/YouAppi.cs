// Stand-in for the YouAPPi SDK (YouAPPiSDK.Api), an ad service that is not rebuilt here: no network
// and no timers. load() makes a unit available at once; show() plays it through its events at once.
using System;

namespace YouAPPiSDK.Api {

	public class AdUnitEventArg : EventArgs {
	}

	public class ErrorEventArgs : EventArgs {
	}

	public class YouAppi {
		public bool userConsent { get; set; }
		public bool ageRestrictedUser { get; set; }

		public void initialize(string accessToken, bool devMode) {
			Console.WriteLine("YouAPPi initialize");
		}

		public YAInterstitialAd interstitialAd(string placement) {
			return new YAInterstitialAd(placement);
		}

		public YAInterstitialVideoAd interstitialVideo(string placement) {
			return new YAInterstitialVideoAd(placement);
		}

		public YARewardedVideoAd rewardedVideo(string placement) {
			return new YARewardedVideoAd(placement);
		}
	}

// CardShow, CardClose, AdClick and LoadFailure come from the real service alone.
#pragma warning disable CS0067
	public class YAInterstitialAd {
		public event EventHandler<AdUnitEventArg> LoadSuccess;
		public event EventHandler<ErrorEventArgs> LoadFailure;
		public event EventHandler<AdUnitEventArg> AdStarted;
		public event EventHandler<AdUnitEventArg> AdEnded;
		public event EventHandler<AdUnitEventArg> CardShow;
		public event EventHandler<AdUnitEventArg> CardClose;
		public event EventHandler<ErrorEventArgs> ShowFailure;
		public event EventHandler<AdUnitEventArg> AdClick;
#pragma warning restore CS0067

		private readonly string placement;
		private bool available;

		internal YAInterstitialAd(string placement) {
			this.placement = placement;
		}

		public void load() {
			Console.WriteLine("YouAPPi load " + placement);
			available = true;
			LoadSuccess?.Invoke(this, new AdUnitEventArg());
		}

		public void show() {
			Console.WriteLine("YouAPPi show " + placement);
			if (!available) {
				ShowFailure?.Invoke(this, new ErrorEventArgs());
				return;
			}
			available = false;
			AdUnitEventArg args = new AdUnitEventArg();
			AdStarted?.Invoke(this, args);
			play(args);
			AdEnded?.Invoke(this, args);
		}

		public bool isAvailable() {
			return available;
		}

		/// <summary>
		/// What happens between AdStarted and AdEnded; nothing for a plain interstitial.
		/// </summary>
		protected virtual void play(AdUnitEventArg args) {
		}
	}

	public class YAInterstitialVideoAd : YAInterstitialAd {
		public event EventHandler<AdUnitEventArg> VideoStart;
		public event EventHandler<AdUnitEventArg> VideoEnd;

		internal YAInterstitialVideoAd(string placement) : base(placement) {
		}

		protected override void play(AdUnitEventArg args) {
			VideoStart?.Invoke(this, args);
			VideoEnd?.Invoke(this, args);
		}
	}

	public class YARewardedVideoAd : YAInterstitialVideoAd {
		public event EventHandler<AdUnitEventArg> Rewarded;

		internal YARewardedVideoAd(string placement) : base(placement) {
		}

		protected override void play(AdUnitEventArg args) {
			base.play(args);
			Rewarded?.Invoke(this, args);
		}
	}
}
