/*
 * Static ad settings shared by the config loader and the ad manager: for each game state, the slot
 * number (held as text) at which its banner, interstitial and video ads are tried, plus a
 * per-state count. Also holds the current state, the slot being tried, the flag that a shown
 * full-screen ad clears, and the player's ads-on choice in PlayerPrefs.
 */
using UnityEngine;

public class AdConstants {

	/// <summary>
	/// ChangeState acts on seven of these values; OnHalfTime, OnLevelsMenu and Default reach no
	/// branch there, so setting them shows nothing.
	/// </summary>
	public enum States {OnGameOver,OnPlaying,OnBecomeActive,OnPause,OnMainMenu,OnMoreGames,OnHalfSummaryMenu,Default,OnHalfTime,OnLevelsMenu};
	public static AdConstants.States currentState;
	public static int adPriorityNumber;

	/// <summary>
	/// ChangeState sets this to true before a state's slots are tried. A shown interstitial, video
	/// or more-games popup sets it to false, which stops the later slots.
	/// </summary>
	public static bool shouldAdDisplay;
	public static bool shouldBannerAdDisplay;
	public static bool isfirstTime=true;

	// OnHalfTime values
	public static string fOnHalfTimeBanner=string.Empty;
	public static string fOnHalfTimeInterstital=string.Empty;
	public static string fOnHalfTimeVideo=string.Empty;
	public static float fOnHalfTimeShowAfterCount;


	// OnBecomeActive Values
	public static string fOnBecomeActiveBanner=string.Empty;
	public static string fOnBecomeActiveInterstital=string.Empty;
	public static string fOnBecomeActiveVideo=string.Empty;
	public static float fOnBecomeActiveShowAfterCount;

	// OnMainMenu Values
	public static string fOnMainMenuBanner=string.Empty;
	public static string fOnMainMenuInterstital=string.Empty;
	public static string fOnMainMenuVideo=string.Empty;
	public static float fOnMainMenuShowAfterCount;

	// OnPlaying Values
	public static string fOnPlayingBanner=string.Empty;
	public static string fOnPlayingInterstital=string.Empty;
	public static string fOnPlayingVideo=string.Empty;
	public static float fOnPlayingShowAfterCount;

	// OnPause Values
	public static string fOnPauseBanner=string.Empty;
	public static string fOnPauseInterstital=string.Empty;
	public static string fOnPauseVideo=string.Empty;
	public static float fOnPauseShowAfterCount;

	// OnHalfSummaryMenu Values
	public static string fOnHalfSummaryMenuBanner=string.Empty;
	public static string fOnHalfSummaryMenuInterstital=string.Empty;
	public static string fOnHalfSummaryMenuVideo=string.Empty;
	public static float fOnHalfSummaryMenuShowAfterCount;

	// On Gameover
	public static string fOnGameoverBanner=string.Empty;
	public static string fOnGameoverInterstital=string.Empty;
	public static string fOnGameoverVideo=string.Empty;
	public static float fOnGameoverShowAfterCount;


	/// <summary>
	/// Ads count as on until disableAds stores 0, because a missing key reads as 1.
	/// </summary>
	public static bool shoudDisplayAds(){
		return PlayerPrefs.GetInt("ADS_KEY",1)==1;
	}
	public static void disableAds(){
		PlayerPrefs.SetInt("ADS_KEY",0);
		PlayerPrefs.Save();
	}
}
