 /*
  * Holds store, in-app product, notification, rate-popup, more-games and sharing settings as
  * constants and statics. It also has helpers that submit a leaderboard score while Google Play
  * Games is connected, and that record in PlayerPrefs whether the player rated the app. A further
  * helper opens a social page in its installed app or, failing that, in the browser. The
  * installed-app check walks the device's package list through Unity's Android Java bridge.
  */
 using UnityEngine;


public class AndroidNativeConstants : MonoBehaviour {

	public const string PlusUrl = "https://play.google.com/store/apps/details?id=com.welvitro.football.journey.world.cup";
	public const string twitterConsumerKey = "YOUR_TWITTER_CONSUMER_KEY";
	public const string twitterConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET";
	public const string leaderBoardKey = "leaderboard_score";
	public const string facebookIDNumber ="";
	public const string facebookUsername = "";
	public const string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	public const string INAPPKEY_GOLDEN_SHOES="com.welvitro.real.football.worldcup.goldenshoe";
	public const string INAPPKEY_PERFECT_SNATCH="com.welvitro.real.football.worldcup.perfectsnatch";
	public const string INAPPKEY_UNLOCK_ALL="com.welvitro.real.football.worldcup.unlockalllevels";
	public const string INAPPKEY_REMOVEADS="com.welvitro.real.football.worldcup.removeads";

	/// <summary>
	/// In seconds; 86400 is 24 hours.
	/// </summary>
	public static int comeBackMessageAfterSeconds = 86400;
	
	public static string comeBackTitle = "Football Journey to World";
	public static string comeBackMessage = "Lets Play Football Again";
	
	public static int comeBackMessagesArraySize = 0;
	
	public static string GoogleAnalyticsKey = "";
	
	public static int ratepopubRateMeAfter = 3;
	public static string ratepopubTitle = "Rate Me";
	public static string ratepopubMessage = "Please rate my app. I read all comments.";
	public static string ratepopubUrl = "https://play.google.com/store/apps/details?id=com.welvitro.football.journey.world.cup";
	public static string ratepopubMoreGamesUrl = "https://play.google.com/store/apps/dev?id=0000000000000000000";

	// The featured game that the main menu and the more-games popup open, and its sprite in the
	// popup (0 to 6, see MoreGamesMenuListener).
	public static string moreGamesFeatureLink = "https://play.google.com/store/apps/details?id=com.bulky.sport.play.real.euro.cup";
	public static string moreGamesFeatureSprite = "2";
	/// <summary>
	/// These five links copy ratepopubMoreGamesUrl when the class initializes. Static initializers
	/// run in text order, so the source field must stay above them.
	/// </summary>
	public static string moreGamesLink1 = ratepopubMoreGamesUrl;
	public static string moreGamesLink2 = ratepopubMoreGamesUrl;
	public static string moreGamesLink3 = ratepopubMoreGamesUrl;
	public static string moreGamesLink4 = ratepopubMoreGamesUrl;
	public static string moreGamesLink5 = ratepopubMoreGamesUrl;

	public static string shareFacebook = "";
	public static string shareTwitter = "";
	public static string shareGooglePlus = "";
	public static string shareWebsite = "";

	public static int signupGooglePlayServices=0;
	public static int getEmail	=0;

	public static void SaveScoreinLeaderboard(int score)
	{
		// Submits only while connected; otherwise nothing is sent.
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayManager>.instance.submitScore(leaderBoardKey, score);			
		}
	}
	public static void userHasRatedApp()
	{
		PlayerPrefs.SetInt("isAppRate", 1);
		PlayerPrefs.Save();
	}
	
	public static bool hasUserRatedApp()
	{
		// Any stored value other than 1, including a missing key, reads as not rated.
		if(PlayerPrefs.GetInt("isAppRate", 0) == 1)
		{
			return true;
		}
		
		return false;

		
	}
	/// <summary>
	/// Works only in an Android player, since it reaches the current activity through the Java
	/// bridge. It fetches the full list of installed packages, compares each packageName with the
	/// argument and returns at the first match.
	/// </summary>
	private static bool CheckPackageAppIsPresent(string package)
	{
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
		
		AndroidJavaObject appList = packageManager.Call<AndroidJavaObject>("getInstalledPackages", new object[] { 0 });
		
		int appCount = appList.Call<int>("size");
		for (int i = 0; i < appCount; i++) 
		{
			AndroidJavaObject app = appList.Call<AndroidJavaObject>("get", new object[] {i});
			string packageNew = app.Get<string>("packageName");
			// CompareTo returns 0 when the two names match.
			if(packageNew.CompareTo(package) == 0)
			{
				return true;
			}
		}
		return false;
	}
	public static void OpenFacebookPage() 
	{
		// Uses the app's own URL scheme when the app is installed, and a web page otherwise.
		if (CheckPackageAppIsPresent("com.facebook.katana"))
		{
			Application.OpenURL("fb://profile/" + "");
		}
		else
		{
			Application.OpenURL("http://facebook.com/" + "");
		}
	}
}
