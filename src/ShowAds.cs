using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// This is a separate Google Mobile Ads path. The priority settings never drive it.
/// </summary>
public class ShowAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		RequestBanner();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void RequestBanner()
	{
		string adUnitId ="YOUR_ADMOB_BANNER_AD_UNIT_ID";
		// Create a 320x50 banner at the top of the screen.
		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		bannerView.Show ();
	}

	/// <summary>
	/// UIHandling reaches this through the object tagged "GooglePlayServices", so this component
	/// must sit on that same object.
	/// </summary>
	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		
		// Create an interstitial.
		InterstitialAd interstitial = new InterstitialAd(adUnitId);
		
		// Load an interstitial ad.
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		
		interstitial.Show();
		
	}
}
