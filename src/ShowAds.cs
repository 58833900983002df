using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ads: a Unity Ads video, and AdMob interstitials, each prepared before it is shown.
/// </summary>
public class ShowAds {

	public static readonly ShowAds Instance = new ShowAds ();

	// Google's sample interstitial unit; the store build puts its own here.
	const string interstitialUnitId = "ca-app-pub-3940256099942544/1033173712";
	InterstitialAd interstitial;

	ShowAds () {
		// The first loading screen shows an interstitial at once, so one is prepared from the start.
		InitializeAdmobInterstitial ();
	}

	public void ShowUnityAd () {
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}

	public void ShowAdmobInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	public void InitializeAdmobInterstitial () {
		interstitial = new InterstitialAd (interstitialUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
}
