/*
 * One script shared by several summary-screen objects, each acting by its own GameObject name.
 * Awake sets the winner and loser flag sprites, removing the won/lost title on a draw and the draw
 * title otherwise. Start adjusts button sprites for tournaments and freezes time; OnClick restores
 * time and loads the main menu, replays the match, or advances the tournament.
 */
using System;
using UnityEngine;

public class MatchSummaryMenuListener : MonoBehaviour
{
	public MatchSummaryMenuListener()
	{
	}

	private void Awake()
	{
		if (base.gameObject.name == "WonLogo")
		{
			if (ControllerScript.winningTeam == ControllerScript.team1)
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team1;
			}
			else
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2;
			}
			// On a draw the won logo shows team1 and the lost logo team2, whatever the winning
			// team.
			if (ControllerScript.matchDraw)
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team1;
			}
		}
		else if (base.gameObject.name == "LostLogo")
		{
			if (ControllerScript.winningTeam == ControllerScript.team1)
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2;
			}
			else
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team1;
			}
			if (ControllerScript.matchDraw)
			{
				base.gameObject.GetComponent<UISprite>().spriteName = ControllerScript.team2;
			}
		}
		else if (base.gameObject.name == "WonOrLost")
		{
			if (ControllerScript.matchDraw)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		else if (base.gameObject.name == "MatchDraw" && !ControllerScript.matchDraw)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Start()
	{
		if (base.gameObject.name == "TournamentSubTitle")
		{
			if (TorunametManagerScript.instance)
			{
				Debug.Log("Exists");
			}
			else
			{
				Debug.Log("Instance is null");
			}
			// The subtitle is hidden through alpha after logging whether the tournament manager
			// exists.
			base.gameObject.GetComponent<UISprite>().alpha = 0f;
		}
		// RematchLabel reads as next match only in a tournament won by team1 whose progress status
		// is not 3.
		if (base.gameObject.name == "RematchLabel" && ControllerScript.isTorunament && ControllerScript.winningTeam.Equals(ControllerScript.team1) && TorunametManagerScript.instance.tournamentProgressStatus != 3)
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "nextMatchButtonTitle";
		}
		if (base.gameObject.name == "MainMenuButtonLabel" && ControllerScript.isTorunament)
		{
			base.gameObject.GetComponent<UISprite>().spriteName = "quitTournament";
		}
		// Freezes the game while the summary is shown. OnClick lets time run again before it
		// loads the next scene.
		if (base.gameObject.name == "LostLogo")
		{
			Time.timeScale = 0f;
		}
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		Time.timeScale = 1f;
		if (base.gameObject.name.Equals("MainMenuButton"))
		{
			Application.LoadLevel("MainMenuScene");
		}
		else if (base.gameObject.name.Equals("RematchButton"))
		{
			if (!ControllerScript.isTorunament)
			{
				ControllerScript.LoadGamePlayScene();
			}
			else if (!ControllerScript.winningTeam.Equals(ControllerScript.team1) || ControllerScript.matchDraw)
			{
				ControllerScript.LoadGamePlayScene();
			}
			else
			{
				// Progress status is capped at 3; a team1 win at status 3 reloads team selection
				// without advancing it.
				if (TorunametManagerScript.instance.tournamentProgressStatus < 3)
				{
					TorunametManagerScript.instance.tournamentProgressStatus++;
				}
				Application.LoadLevel("TeamSelectionScene");
			}
		}
	}
}
