// Stand-in for the Unity Ads and Google Mobile Ads SDKs, not the real libraries: ad services
// that can't be had here. Just the members that ShowAds calls; each prints an "ad: ..." line.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool IsReady () { return true; }
		public static void Show () { Engine.Print ("ad: video shows"); }
	}
}

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) {
			loaded = true;
			Engine.Print ("ad: interstitial loads");
		}

		public bool IsLoaded () { return loaded; }

		public void Show () {
			loaded = false;
			Engine.Print ("ad: interstitial shows");
		}
	}
}
