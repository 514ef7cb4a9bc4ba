/*
 * Stand-in for the mobile ads service: no ad network is reachable, so every load fails and
 * nothing is ever shown.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string adUnitId;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs { Message = "No ad network is reachable: " + adUnitId + " was not filled" });
		}

		public bool IsLoaded ()
		{
			return false;
		}

		public void Show ()
		{
			Debug.Log ("Interstitial " + adUnitId + " shown");
		}
	}
}
