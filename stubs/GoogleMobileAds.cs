// A plain stand-in for the Google Mobile Ads (AdMob) SDK: no network; LoadAd makes the
// interstitial ready, and showing it prints a line and uses it up.
using System;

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
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
		}
		public void LoadAd (AdRequest request)
		{
			loaded = true;
		}
		public bool IsLoaded ()
		{
			return loaded;
		}
		public void Show ()
		{
			if (loaded)
				Console.WriteLine ("AdMob interstitial shown");
			loaded = false;
		}
	}
}
