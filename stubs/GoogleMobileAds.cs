// Stand-in for the Google Mobile Ads (AdMob) plug-in: no ad network here; banners and
// interstitials print what they show.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		private readonly AdPosition position;
		private bool loaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { if (loaded) Console.WriteLine("[admob] banner shown at " + position.ToString().ToLower()); }
	}

	public class InterstitialAd
	{
		private bool loaded;

		public InterstitialAd(string adUnitId) { }
		public void LoadAd(AdRequest request) { loaded = true; }
		public void Show() { if (loaded) Console.WriteLine("[admob] interstitial shown"); }
	}
}
