/*
 * Wraps the Heyzap SDK. Start initializes it and keeps the object across scenes, and the show
 * methods display interstitial, video and bottom banner ads for AdManager. Showing an interstitial
 * or a video clears AdConstants.shouldAdDisplay, which ends AdManager's slot loop.
 */
using UnityEngine;
using Heyzap;

public class MediationController : MonoBehaviour {

	void Start(){
		DontDestroyOnLoad(this);
		// Initialize HeyzapAds with your publisher ID.
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}
	void Update(){
	}

	// show methods
	public void ShowInterstitialAd(){
		if (HZInterstitialAd.IsAvailable()) {
			HZInterstitialAd.Show();
			AdConstants.shouldAdDisplay=false;
		}

		return ;
	}
	public void ShowBannerAd(){

		
		
		HZBannerShowOptions showOptions = new HZBannerShowOptions();
		showOptions.Position = HZBannerShowOptions.POSITION_BOTTOM;
		HZBannerAd.ShowWithOptions(showOptions);
		
		return ;
	}
	public void HideBannerAd(){
		HZBannerAd.Hide();
		return ;
	}
	public void ShowVideoAd(){
		if (HZVideoAd.IsAvailable()) {
			HZVideoAd.Show();
			AdConstants.shouldAdDisplay=false;
		}
		// Runs whether or not a video was shown, so one is requested for the next call.
		HZVideoAd.Fetch();
		return ;
	}
	private void OnGUIs(){

		if(GUI.Button(new Rect(0, 0, Screen.width, 70),"Intersitatl"))
		{ShowInterstitialAd();}
		
		if(GUI.Button(new Rect(0, 80, Screen.width, 70),"Video")){ShowVideoAd();}

		if(GUI.Button(new Rect(0, 160, Screen.width, 70)," show Banner"))
		{ShowBannerAd();}
		if(GUI.Button(new Rect(0, 250, Screen.width, 70),"Hide Banner"))
		{HideBannerAd();}

	}
}
