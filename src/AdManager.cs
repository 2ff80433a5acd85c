/*
 * Turns the current game state into ad calls. A caller sets AdConstants.currentState and calls
 * ChangeState, which tries priority slots 1 to 3 in turn (0 to 3 on the main menu) by setting
 * AdConstants.adPriorityNumber and calling that state's method. Each method shows the banner,
 * interstitial or video whose configured slot equals the current one, through the
 * MediationController on the object tagged UI. Slot values come from AdConstants as LoadPlistData
 * fills them, and a shown full-screen ad clears shouldAdDisplay so later slots show nothing more.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AdManager : MonoBehaviour {

	private static Dictionary<string,int> adDisplayCount;
	void Awake(){
		DontDestroyOnLoad(this);
	}
	void Start(){
		StartCoroutine("Hold");
	}
	IEnumerator Hold(){
		yield return new WaitForSeconds(2);
	}

	/// <summary>
	/// Example for OnGameOver with banner 1, interstitial 2 and video 3: slot 1 shows the banner.
	/// Slot 2 shows an interstitial if one is ready and clears the flag, so slot 3 skips the video.
	/// If no interstitial was ready, slot 3 tries the video.
	/// </summary>
	public void ChangeState(){

		// When the player has disabled ads, every state returns here except OnMoreGames, so the
		// more-games popup still opens.
		if(AdConstants.currentState!=AdConstants.States.OnMoreGames && !AdConstants.shoudDisplayAds())
			return ;
		
		if(AdConstants.currentState==AdConstants.States.OnBecomeActive){
			
			// Reset before the loop so that a full-screen ad from an earlier round does not block
			// this one.
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnBecomeActiveAd ();
			}
		} else if(AdConstants.currentState==AdConstants.States.OnGameOver){
			
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnGameoverAd ();
			}
		} else if(AdConstants.currentState==AdConstants.States.OnHalfSummaryMenu){
			
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnHalfSummaryMenuAd ();
			}
		}  else if(AdConstants.currentState==AdConstants.States.OnMoreGames){
			
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				MoreGames ();
			}
		}  else if(AdConstants.currentState==AdConstants.States.OnPause){
			
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnPauseAd ();
			}
		}  else if(AdConstants.currentState==AdConstants.States.OnPlaying){
			
			AdConstants.shouldAdDisplay=true;
			for(int count=1;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnPlayingAd ();
			}
		}  else if(AdConstants.currentState==AdConstants.States.OnMainMenu){
			
			AdConstants.shouldAdDisplay=true;
			// This is the only loop that starts at slot 0, so only on the main menu can a banner
			// value of 0 match, which hides the banner. In the other states a value of 0 matches
			// no slot.
			for(int count=0;count<4;count++){
				AdConstants.adPriorityNumber=count;
				OnMainMenuAd ();
			}
		} 
		return ;
	}

	// AD Methods
	// on gameOver
	public void OnGameoverAd(){
		
		// An empty value skips that ad type. Any other value must be an integer string, or
		// int.Parse throws and ends the whole round. The ad runs only when its value equals the
		// current slot and no full-screen ad or popup has been shown yet.
		if(AdConstants.fOnGameoverBanner!=string.Empty && int.Parse(AdConstants.fOnGameoverBanner)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			// A value of 0 hides the banner; any other matching value shows it.
			if(int.Parse(AdConstants.fOnGameoverBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
		
		}
		// Each show call looks up the object tagged UI and its MediationController, so one must
		// exist in the scene. ShowInterstitialAd clears shouldAdDisplay only when an ad was ready,
		// so the video check below still runs when none was. Showing a banner never clears the
		// flag.
		if(AdConstants.fOnGameoverInterstital!=string.Empty && int.Parse(AdConstants.fOnGameoverInterstital)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnGameoverVideo!=string.Empty && int.Parse(AdConstants.fOnGameoverVideo)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}

	// on  playing
	public void OnPlayingAd(){

		// Same slot rules as OnGameoverAd, using the OnPlaying values.
		if(AdConstants.fOnPlayingBanner!=string.Empty && int.Parse(AdConstants.fOnPlayingBanner)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			if(int.Parse(AdConstants.fOnPlayingBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
		
		}
		if(AdConstants.fOnPlayingInterstital!=string.Empty && int.Parse(AdConstants.fOnPlayingInterstital)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnPlayingVideo!=string.Empty && int.Parse(AdConstants.fOnPlayingVideo)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}

	// on  MainMenu
	public void OnMainMenuAd(){

		// Same rules as OnGameoverAd. Its banner check is the only one that can reach the hide
		// branch, because ChangeState tries slot 0 only for this state.
		if(AdConstants.fOnMainMenuBanner!=string.Empty && int.Parse(AdConstants.fOnMainMenuBanner)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			if(int.Parse(AdConstants.fOnMainMenuBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
		
		}
		if(AdConstants.fOnMainMenuInterstital!=string.Empty && int.Parse(AdConstants.fOnMainMenuInterstital)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnMainMenuVideo!=string.Empty && int.Parse(AdConstants.fOnMainMenuVideo)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}
	// on Becomes Active
	public void OnBecomeActiveAd(){

		// Same rules as OnGameoverAd, using the OnBecomeActive values.
		if(AdConstants.fOnBecomeActiveBanner!=string.Empty && int.Parse(AdConstants.fOnBecomeActiveBanner)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			if(int.Parse(AdConstants.fOnBecomeActiveBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
			
		}
		if(AdConstants.fOnBecomeActiveInterstital!=string.Empty && int.Parse(AdConstants.fOnBecomeActiveInterstital)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnBecomeActiveVideo!=string.Empty && int.Parse(AdConstants.fOnBecomeActiveVideo)==AdConstants.adPriorityNumber  && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}
	// On Pause 
	public void OnPauseAd(){

		// Same rules, with the values LoadPlistData reads under the OnPauseMenu key.
		if(AdConstants.fOnPauseBanner!=string.Empty && int.Parse(AdConstants.fOnPauseBanner)==AdConstants.adPriorityNumber  && AdConstants.shouldAdDisplay){
			if(int.Parse(AdConstants.fOnPauseBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
		
		}
		if(AdConstants.fOnPauseInterstital!=string.Empty && int.Parse(AdConstants.fOnPauseInterstital)==AdConstants.adPriorityNumber  && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnPauseVideo!=string.Empty && int.Parse(AdConstants.fOnPauseVideo)==AdConstants.adPriorityNumber  && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}
	// On OnHalfSummaryMenu 
	public void OnHalfSummaryMenuAd(){

		// Same rules, using the OnHalfSummaryMenu values.
		if(AdConstants.fOnHalfSummaryMenuBanner!=string.Empty && int.Parse(AdConstants.fOnHalfSummaryMenuBanner)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			if(int.Parse(AdConstants.fOnHalfSummaryMenuBanner)==0)
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().HideBannerAd();
			else
				GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowBannerAd();
		}
		if(AdConstants.fOnHalfSummaryMenuInterstital!=string.Empty && int.Parse(AdConstants.fOnHalfSummaryMenuInterstital)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowInterstitialAd();
		}
		if(AdConstants.fOnHalfSummaryMenuVideo!=string.Empty && int.Parse(AdConstants.fOnHalfSummaryMenuVideo)==AdConstants.adPriorityNumber && AdConstants.shouldAdDisplay){
			GameObject.FindGameObjectWithTag("UI").GetComponent<MediationController>().ShowVideoAd();
		}
		return ;
	}
	/// <summary>
	/// Opens the more-games popup. ChangeState calls this for slots 1 to 3, so like a full-screen
	/// ad it clears shouldAdDisplay and the later slots do nothing.
	/// </summary>
	public void MoreGames(){
		if(!AdConstants.shouldAdDisplay)
			return ;
		Instantiate(Resources.Load("SubMenus/MoreGamesMenu"));
		AdConstants.shouldAdDisplay=false;
	}
	public void testAds(string ad){
		switch (ad){
		case "Vungle":
			break;
		}
		return ;
	}
}
