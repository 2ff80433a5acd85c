using UnityEngine;

/// <summary>
/// Flags that the HUD hands to the match, the teams and result of the current match, and the
/// player's settings, which live in PlayerPrefs and are saved at once.
/// </summary>
public class ControllerScript : MonoBehaviour
{
	public static bool sprintEnabled;
	public static bool playerPassEnabled;
	public static bool playerKickEnabled;
	public static bool playerGoldenShoeEnabled;
	public static bool playerForceSnatchEnabled;

	public static bool matchDraw;
	public static bool isTorunament;
	public static string team1 = string.Empty;
	public static string team2 = string.Empty;
	public static string winningTeam = string.Empty;

	public static void LoadGamePlayScene ()
	{
		Application.LoadLevel("GamePlayScene");
	}

	public static bool isSoundOn ()
	{
		return PlayerPrefs.GetInt("SOUND_ON", 1) == 1;
	}

	public static void toggleSoundOnOff (bool isOn)
	{
		PlayerPrefs.SetInt("SOUND_ON", isOn ? 1 : 0);
		PlayerPrefs.Save();
		// The background music follows the setting at once.
		BackgroundMusicController.instance.play();
	}

	public static bool isRadarOn ()
	{
		return PlayerPrefs.GetInt("RADAR_ON", 1) == 1;
	}

	public static void toggleRadarOnOff (bool isOn)
	{
		PlayerPrefs.SetInt("RADAR_ON", isOn ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static bool isFacebookSharingEnabled ()
	{
		return PlayerPrefs.GetInt("FACEBOOK_SHARING", 0) == 1;
	}

	public static void toggleFacebookSharingOnOff (int isOn)
	{
		PlayerPrefs.SetInt("FACEBOOK_SHARING", isOn);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Minutes of play that a whole match lasts, 1 to 5.
	/// </summary>
	public static int getGamePlayTimeFactor ()
	{
		return PlayerPrefs.GetInt("GAME_PLAY_TIME_FACTOR", 2);
	}

	public static void setGamePlayTimeFactor (int minutes)
	{
		PlayerPrefs.SetInt("GAME_PLAY_TIME_FACTOR", minutes);
		PlayerPrefs.Save();
	}

	public static void setCurrentSelectedStadium (int stadium)
	{
		PlayerPrefs.SetInt("SELECTED_STADIUM", stadium);
		PlayerPrefs.Save();
	}

	public static int totalNumberOfMatchesPlayed ()
	{
		return PlayerPrefs.GetInt("TOTAL_MATCHES_PLAYED", 0);
	}

	public static void increaseNumberOfMatchesPlayed ()
	{
		PlayerPrefs.SetInt("TOTAL_MATCHES_PLAYED", totalNumberOfMatchesPlayed()+1);
		PlayerPrefs.Save();
	}
}
