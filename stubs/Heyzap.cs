// A plain stand-in for the Heyzap ads SDK: no network; an interstitial is there once Start was
// called and Fetch asked for one, and showing it prints a line and uses it up.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start (string publisherId, int flags)
		{
			started = true;
		}
	}

	public static class HZInterstitialAd
	{
		static bool available;

		public static void Fetch ()
		{
			available = HeyzapAds.started;
		}
		public static bool IsAvailable ()
		{
			return available;
		}
		public static void Show ()
		{
			if (available)
				Console.WriteLine ("Heyzap interstitial shown");
			available = false;
		}
	}
}
