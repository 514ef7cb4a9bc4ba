/*
 * Requests and shows the interstitial ad; a failed request is only logged.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdController : MonoBehaviour {
	public string adUnitId;
	InterstitialAd interstitial;

	public void RequestInterstitial () {
		interstitial = new InterstitialAd (adUnitId);
		interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		}
	}

	void HandleOnAdFailedToLoad (object sender, AdFailedToLoadEventArgs args) {
		Debug.Log (args.Message);
	}
}
