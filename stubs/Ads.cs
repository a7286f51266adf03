// Stand-ins for the ad networks the game uses: Unity Ads, Heyzap, Chartboost, StartApp and Google
// Mobile Ads (through its demo script). No ad is fetched or shown: each prints one line,
// "ad: ...", where an ad would show. A fetch or request loads one ad and a show uses it up.
using System;

// One ad of one network.
class AdSlot
{
	readonly string label;
	bool loaded;

	public AdSlot (string label)
	{
		this.label = label;
	}

	public bool ready { get { return loaded; } }

	public void Load ()
	{
		loaded = true;
	}

	public void Show ()
	{
		if (loaded)
			Console.WriteLine ("ad: " + label);
		loaded = false;
	}
}

public class GoogleMobileAdsDemoScript
{
	public static GoogleMobileAdsDemoScript instance { get; } = new GoogleMobileAdsDemoScript ();
	readonly AdSlot interstitial = new AdSlot ("AdMob interstitial");

	public void RequestBanner ()
	{
		Console.WriteLine ("ad: AdMob banner");
	}

	public void RequestInterstitial ()
	{
		interstitial.Load ();
	}

	public void ShowInterstitial ()
	{
		interstitial.Show ();
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	// Ready once initialised, unless a test has set noFill; a video always plays to its end.
	public static class Advertisement
	{
		static bool initialized;
		public static bool noFill;

		public static void Initialize (string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady ()
		{
			return initialized && !noFill;
		}

		public static void Show ()
		{
			if (IsReady ())
				Console.WriteLine ("ad: Unity Ads video");
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			if (IsReady ())
				Console.WriteLine ("ad: Unity Ads rewarded video " + zoneId);
			options.resultCallback (IsReady () ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options)
		{
		}
	}

	public static class HZVideoAd
	{
		static readonly AdSlot ad = new AdSlot ("Heyzap video");
		public static void Fetch () { ad.Load (); }
		public static bool IsAvailable () { return ad.ready; }
		public static void Show () { ad.Show (); }
	}

	public static class HZInterstitialAd
	{
		static readonly AdSlot ad = new AdSlot ("Heyzap interstitial");
		public static void Fetch () { ad.Load (); }
		public static bool IsAvailable () { return ad.ready; }
		public static void Show () { ad.Show (); }
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		static readonly AdSlot ad = new AdSlot ("Chartboost interstitial");
		public static void cacheInterstitial (CBLocation location) { ad.Load (); }
		public static bool hasInterstitial (CBLocation location) { return ad.ready; }
		public static void showInterstitial (CBLocation location) { ad.Show (); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static readonly AdSlot ad = new AdSlot ("StartApp interstitial");
		public static void init () { }
		public static void loadAd () { ad.Load (); }
		public static void showAd () { ad.Show (); }

		public static void showSplash ()
		{
			Console.WriteLine ("ad: StartApp splash");
		}
	}
}
