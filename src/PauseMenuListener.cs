/*
 * Runs the in-match pause menu: Start freezes time and copies the HUD timer text, team names,
 * flags and current score into the menu. Resume restores the radar per its setting, unfreezes time
 * and destroys the menu; quit and restart unfreeze time before loading a scene.
 */
using System;
using UnityEngine;

public class PauseMenuListener : MonoBehaviour
{
	public UILabel goalsLabel;

	public UILabel timeLabel;

	public UILabel team1Label;

	public UILabel team2Label;

	public UISprite team1Sprite;

	public UISprite team2Sprite;

	public PauseMenuListener()
	{
	}

	public void HightScores()
	{
		GameObject.FindGameObjectWithTag("GooglePlayServices").GetComponent<GooglePlayServicesManager>().ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
		GoogleAnalytics.instance.LogScreen("HIGHSCOREBUTTON_CLICKED");
	}

	public void moreGamesButtonClicked()
	{
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdManager>().ChangeState();
		}
	}

	public void quitMatchButtonClicked()
	{
		// Time.timeScale persists across scene loads, so it is restored before leaving the paused
		// match.
		Time.timeScale = 1f;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		Application.LoadLevel("MainMenuScene");
	}

	public void resumeButtonClicked()
	{
		GameObject radar = Camera.main.GetComponent<InGameState_Script>().radar;
		if (radar != null)
		{
			// The radar is shown again only if the radar setting is on.
			radar.SetActive(ControllerScript.isRadarOn());
		}
		Time.timeScale = 1f;
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
	}

	public void restartButtonClicked()
	{
		Time.timeScale = 1f;
		ControllerScript.LoadGamePlayScene();
	}

	private void Start()
	{
		Time.timeScale = 0f;
		this.timeLabel.text = GameObject.FindGameObjectWithTag("HUD_TimerLabel").GetComponent<UILabel>().text;
		this.team1Label.text = ControllerScript.team1;
		this.team2Label.text = ControllerScript.team2;
		this.team1Sprite.spriteName = ControllerScript.team1;
		this.team2Sprite.spriteName = ControllerScript.team2;
		this.goalsLabel.text = string.Concat(Camera.main.GetComponent<InGameState_Script>().score_local, " - ", Camera.main.GetComponent<InGameState_Script>().score_visiting);
	}
}
