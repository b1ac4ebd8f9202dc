/*
 * On Awake, creates and loads an AdMob interstitial and publishes itself as instance;
 * admobInterstitial shows the ad only once it reports loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GameAdds : MonoBehaviour
{
		public static GameAdds instance;
		public InterstitialAd interstitial;

		void Awake ()
		{
				instance = this;
				interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_ID");
				interstitial.LoadAd (new AdRequest.Builder ().Build ());
		}

		public void admobInterstitial ()
		{
				if (interstitial.IsLoaded ()) {
						interstitial.Show ();
				}
		}
}
