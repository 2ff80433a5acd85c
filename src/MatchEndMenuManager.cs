/*
 * Fills the end-of-match screen from the chosen countries and the camera's InGameState_Script
 * score, then routes the player onward. Start decides whether the player's country won, sets the
 * button label, margin title and star sprite, strips the star, title and reward widgets in a quick
 * match, and may open a store-item dialog. restartButtonClicked replays after a loss or a quick
 * match; after a win it loads the main menu scene with the menu state set to the country or map
 * list.
 */
using System;
using UnityEngine;

public class MatchEndMenuManager : MonoBehaviour
{
	public UILabel goalsLabel;

	public UILabel team1Label;

	public UILabel team2Label;

	public UISprite team1Sprite;

	public UISprite team2Sprite;

	public UISprite starsSprite;

	public UILabel matchSummaryTitle;

	public UILabel restartButtonLabel;

	public UILabel rewardButton;

	/// <summary>
	/// Set in Start from the winning team and cleared again for quick matches; restartButtonClicked
	/// reads it to choose between replaying and advancing.
	/// </summary>
	private bool isPlayerWonMatch;

	public MatchEndMenuManager()
	{
		this.isPlayerWonMatch = false;
	}

	private void Start()
	{
		if (ControllerScript.winningTeam.Equals(LevelSelectionManager.instance.selectedOwnCountry))
		{
			this.isPlayerWonMatch = true;
		}
		if (this.isPlayerWonMatch)
		{
			this.restartButtonLabel.text = "NEXT MATCH";
			// Local score minus visiting score, e.g. 4 - 1 gives 3 and the title reads "You won
			// the Match by 3 Goals".
			int goalMargin = Camera.main.GetComponent<InGameState_Script>().score_local - Camera.main.GetComponent<InGameState_Script>().score_visiting;
			this.matchSummaryTitle.text = string.Concat("You won the Match by ", goalMargin, " Goals");
			// The star sprite is capped at three: a 5 - 0 win shows "3_star" while the title keeps
			// the full margin of 5.
			if (goalMargin > 3)
			{
				goalMargin = 3;
			}
			this.starsSprite.spriteName = string.Concat(goalMargin, "_star");
		}
		// A quick match overrides the win branch: the label becomes REMATCH, the won flag is
		// cleared so restart replays, and the star, title and reward widgets are destroyed.
		if (MatchTitleMenuListener.type == MatchTitleMenuListener.MatchType.QUICK_MATCH)
		{
			this.restartButtonLabel.text = "REMATCH";
			this.isPlayerWonMatch = false;
			UnityEngine.Object.Destroy(this.starsSprite.gameObject);
			UnityEngine.Object.Destroy(this.matchSummaryTitle.gameObject);
			UnityEngine.Object.Destroy(this.rewardButton.gameObject);
		}
		this.team1Label.text = LevelSelectionManager.instance.selectedOwnCountry;
		this.team2Label.text = LevelSelectionManager.instance.selectedOponentCountry;
		this.team1Sprite.spriteName = LevelSelectionManager.instance.selectedOwnCountry;
		this.team2Sprite.spriteName = LevelSelectionManager.instance.selectedOponentCountry;
		this.goalsLabel.text = string.Concat(Camera.main.GetComponent<InGameState_Script>().score_local, " - ", Camera.main.GetComponent<InGameState_Script>().score_visiting);
		this.dispayStoreItemDialog();
	}

	public void restartButtonClicked()
	{
		Time.timeScale = 1f;
		if (!this.isPlayerWonMatch)
		{
			ControllerScript.LoadGamePlayScene();
		}
		else
		{
			int selectedMap = LevelSelectionManager.instance.selectedMapNumber;
			int selectedCountry = LevelSelectionManager.instance.selectedCountryNumber;
			// Index of the last team on the selected continent, e.g. with 6 teams it is 5, so
			// countries 0 to 4 return to the country list and country 5 returns to the map list.
			int length = LevelSelectionManager.instance.teamsForContinent(selectedMap).Length - 1;
			if (selectedCountry < length)
			{
				MenuManager.state = MenuManager.MenuState.COUNTRY_MENU;
			}
			else
			{
				MenuManager.state = MenuManager.MenuState.MAP_MENU;
			}
			Application.LoadLevel("MainMenuScene");
		}
	}

	public void tellFriendButtonClicked()
	{
	}

	public void moreGamesButtonClicked()
	{
		// Does nothing when no object tagged UI exists; otherwise switches the AdManager into its
		// more-games state.
		GameObject ui = GameObject.FindGameObjectWithTag("UI");
		if (ui != null)
		{
			AdConstants.currentState = AdConstants.States.OnMoreGames;
			ui.GetComponent<AdManager>().ChangeState();
		}
	}

	public void mapSelectionMenuButtonClicked()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("MainMenuScene");
	}

	/// <summary>
	/// Runs only when the player's country did not win. An odd match count offers Perfect Snatch
	/// first, then Golden Shoe; an even count reverses the order; with both unlocked nothing
	/// appears.
	/// </summary>
	private void dispayStoreItemDialog()
	{
		if (ControllerScript.winningTeam.Equals(LevelSelectionManager.instance.selectedOwnCountry))
		{
			return;
		}
		if (ControllerScript.totalNumberOfMatchesPlayed() % 2 != 0)
		{
			if (!StoreItemsManagerScript.isPerfectSnatchUnlocked())
			{
				UnityEngine.Object.Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));
			}
			else if (!StoreItemsManagerScript.isGoldenShoeUnlocked())
			{
				UnityEngine.Object.Instantiate(Resources.Load("SubMenus/GoldenShoeDialog"));
			}
			else
			{
				return;
			}
		}
		else if (!StoreItemsManagerScript.isGoldenShoeUnlocked())
		{
			UnityEngine.Object.Instantiate(Resources.Load("SubMenus/GoldenShoeDialog"));
		}
		else if (!StoreItemsManagerScript.isPerfectSnatchUnlocked())
		{
			UnityEngine.Object.Instantiate(Resources.Load("SubMenus/PerfectSnatchDialog"));
		}
		else
		{
			return;
		}
	}
}
