// Stand-in for the Heyzap ad mediation plug-in: no ad network here, so each ad prints what it
// shows. Interstitials and videos are available once started; a shown video is used up until the
// next Fetch.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
			HZVideoAd.fetched = true;
			Console.WriteLine("[ads] heyzap started");
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable() { return HeyzapAds.started; }
		public static void Show() { Console.WriteLine("[ads] interstitial shown"); }
	}

	public static class HZVideoAd
	{
		internal static bool fetched;
		public static bool IsAvailable() { return HeyzapAds.started && fetched; }

		public static void Show()
		{
			fetched = false;
			Console.WriteLine("[ads] video shown");
		}

		public static void Fetch() { fetched = HeyzapAds.started; }
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top", POSITION_BOTTOM = "bottom";
		public string Position = POSITION_BOTTOM;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) { Console.WriteLine("[ads] banner shown at " + options.Position); }
		public static void Hide() { Console.WriteLine("[ads] banner hidden"); }
	}
}
