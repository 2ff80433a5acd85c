/*
 * Stores purchase unlocks and the ad switch as PlayerPrefs integers through static methods, where
 * 1 means set. Every setter saves at once.
 */
using UnityEngine;

public class StoreItemsManagerScript : MonoBehaviour {
	public static int perfectSnatchAvailableCount = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	public static void unlockGoldenShoe ()
	{
		PlayerPrefs.SetInt("GOLDEN_SHOE_KEY",1);
		PlayerPrefs.Save();
	}
	
	public static bool isGoldenShoeUnlocked ()
	{
		return PlayerPrefs.GetInt("GOLDEN_SHOE_KEY",0) == 1;
	}

	public static void unlockPerfectSnatch ()
	{
		PlayerPrefs.SetInt("PERFECT_SNATCH",1);
		PlayerPrefs.Save();
	}
	
	public static bool isPerfectSnatchUnlocked ()
	{
		return PlayerPrefs.GetInt("PERFECT_SNATCH",0) == 1;
	}

	public static bool shouldDisplayAds()
	{
		// The default is 1, so ads show until turnOffAds stores 0.
		return PlayerPrefs.GetInt("ADS_KEY",1) == 1;
	}

	public static void turnOffAds()
	{
		PlayerPrefs.SetInt("ADS_KEY",0);
		PlayerPrefs.Save();
	}
}
