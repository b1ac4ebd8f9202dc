using UnityEngine;

using Heyzap;

public class Hzap : MonoBehaviour {
	private bool interstitialShown;
    void Awake () 
	{
		if(!PlayerPrefs.HasKey("OldHzap"))
		{
			PlayerPrefs.SetInt("OldHzap",0);
		}
		HeyzapAds.Start( "YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch();
	}
	void Update () {
		// interstitialShown and clearing OldHzap limit this to one interstitial per request and per scene load.
		if(HZInterstitialAd.IsAvailable() &&!interstitialShown &&PlayerPrefs.GetInt("DHADS")==0 &&PlayerPrefs.GetInt("OldHzap")==1)
		{ 
		PlayerPrefs.SetInt("OldHzap",0);
			interstitialShown = true;
			HZInterstitialAd.Show();
		}
	}
}
