using UnityEngine;

/// <summary>
/// Sits on the main camera. Holds the score, runs the match clock and ends each half: the summary
/// or, in a tournament, the half-time menu at 45; the result, progress and summary at 90.
/// </summary>
public class InGameState_Script : MonoBehaviour
{
	public int score_local;
	public int score_visiting;

	/// <summary>
	/// Match minutes, 0 to 90.
	/// </summary>
	public static float gameTime;

	/// <summary>
	/// Kept, since a paused match hides it and FindGameObjectWithTag finds active objects only.
	/// </summary>
	public GameObject radar;

	private bool isHalfRunning;
	private bool isSecondHalf;

	void Awake ()
	{
		// The HUD, the pause menu and the match-end menus read these; set before any Start.
		if(!ControllerScript.isTorunament)
		{
			ControllerScript.team1 = LevelSelectionManager.instance.selectedOwnCountry;
			ControllerScript.team2 = LevelSelectionManager.instance.selectedOponentCountry;
		}
	}

	void Start ()
	{
		// A summary can leave time frozen, and scene loads do not reset it.
		Time.timeScale = 1;
		gameTime = 0;
		isHalfRunning = true;
		radar = GameObject.FindGameObjectWithTag("Radar");
		if(radar != null)
		{
			radar.SetActive(ControllerScript.isRadarOn());
		}
	}

	void Update ()
	{
		if(!isHalfRunning)
		{
			return;
		}
		// The 90 minutes last getGamePlayTimeFactor() minutes of play.
		gameTime += Time.deltaTime * 90 / (ControllerScript.getGamePlayTimeFactor() * 60);
		if(!isSecondHalf && gameTime >= 45)
		{
			gameTime = 45;
			endFirstHalf();
		}
		else if(gameTime >= 90)
		{
			gameTime = 90;
			endMatch();
		}
		GameObject.FindGameObjectWithTag("HUD_TimerLabel").GetComponent<UILabel>().text = ""+(int)gameTime;
	}

	private void endFirstHalf ()
	{
		isHalfRunning = false;
		SoundEffectManager.instance.playWhistleSound();
		if(ControllerScript.isTorunament)
		{
			// The half-time menu runs with a frozen clock.
			Time.timeScale = 0;
			Instantiate(Resources.Load("SubMenus/HalfTimeMenu"));
		}
		else
		{
			Instantiate(Resources.Load("SubMenus/SummaryMenu"));
		}
	}

	/// <summary>
	/// Starts the second half from 45. A second call changes nothing.
	/// </summary>
	public void setupGameAfterHalfTime ()
	{
		if(isSecondHalf)
		{
			return;
		}
		isSecondHalf = true;
		gameTime = 45;
		isHalfRunning = true;
	}

	private void endMatch ()
	{
		isHalfRunning = false;
		SoundEffectManager.instance.playWhistleSound();
		ControllerScript.matchDraw = score_local == score_visiting;
		if(ControllerScript.matchDraw)
		{
			ControllerScript.winningTeam = string.Empty;
		}
		else
		{
			ControllerScript.winningTeam = score_local > score_visiting ? ControllerScript.team1 : ControllerScript.team2;
		}
		ControllerScript.increaseNumberOfMatchesPlayed();
		if(!ControllerScript.isTorunament && MatchTitleMenuListener.type == MatchTitleMenuListener.MatchType.PLAY_LEVELS && score_local > score_visiting)
		{
			storeLevelProgress();
		}
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if(ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnGameOver;
			ui.GetComponent<AdManager>().ChangeState();
		}
		if(ControllerScript.isTorunament)
		{
			Instantiate(Resources.Load("SubMenus/MatchSummaryMenu"));
		}
		else
		{
			Instantiate(Resources.Load("SubMenus/SummaryMenu"));
		}
	}

	/// <summary>
	/// Keeps the opponent's stars, the goal margin up to 3. Beating the highest unlocked country of
	/// the highest unlocked map unlocks the next country, or after the map's last country the next
	/// map, as CountrySelectionMenuListener steps.
	/// </summary>
	private void storeLevelProgress ()
	{
		LevelSelectionManager levels = LevelSelectionManager.instance;
		levels.setStarsForCountry(levels.selectedOponentCountry, Mathf.Min(score_local - score_visiting, 3));

		int map = levels.selectedMapNumber;
		int country = levels.selectedCountryNumber;
		if(map != levels.highestUnlockedMap() || country != levels.highestUnlockedCountryForMap(map))
		{
			return;
		}
		if(country < levels.teamsForContinent(map).Length-1)
		{
			levels.setHighestUnlockedCountryForMap(map, country+1);
		}
		else if(map < levels.totalNumberOfMaps)
		{
			levels.setHighestUnlockedMap(map+1);
		}
	}
}
