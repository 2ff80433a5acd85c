/*
 * Backs the more-games panel: each link or share handler logs a screen name to GoogleAnalytics and
 * opens the matching URL from AndroidNativeConstants, and Close removes the panel. On Start the
 * featured-game button's sprite is chosen from a numeric setting.
 */
using System;
using UnityEngine;

public class MoreGamesMenuListener : MonoBehaviour
{
	public UISprite moreGamesSprite;

	public MoreGamesMenuListener()
	{
	}

	/// <summary>
	/// Destroys the whole UI hierarchy this panel belongs to, not just this object.
	/// </summary>
	public void Close()
	{
		UnityEngine.Object.Destroy(base.transform.root.gameObject);
	}

	public void FeatureGameClicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_FEATURE_LINK");
		Application.OpenURL(AndroidNativeConstants.moreGamesFeatureLink);
	}

	public void GameLink1Clicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_LINK_1");
		Application.OpenURL(AndroidNativeConstants.moreGamesLink1);
	}

	public void GameLink2Clicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_LINK_2");
		Application.OpenURL(AndroidNativeConstants.moreGamesLink2);
	}

	public void GameLink3Clicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_LINK_3");
		Application.OpenURL(AndroidNativeConstants.moreGamesLink3);
	}

	public void GameLink4Clicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_LINK_4");
		Application.OpenURL(AndroidNativeConstants.moreGamesLink4);
	}

	public void GameLink5Clicked()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_LINK_5");
		Application.OpenURL(AndroidNativeConstants.moreGamesLink5);
	}

	public void ShareFacebook()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_FACEBOOK");
		Application.OpenURL(AndroidNativeConstants.shareFacebook);
	}

	public void ShareTwitter()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_TWTIITER");
		Application.OpenURL(AndroidNativeConstants.shareTwitter);
	}

	public void ShareGooglePlus()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_GOOGLEPLUS");
		Application.OpenURL(AndroidNativeConstants.shareGooglePlus);
	}

	public void ShareWebsite()
	{
		GoogleAnalytics.instance.LogScreen("MORE_GAMES_WEBSITE");
		Application.OpenURL(AndroidNativeConstants.shareWebsite);
	}

	private void MoreGamesFeatureSprite()
	{
		// int.Parse throws a FormatException if the setting is not an integer; values outside 0 to
		// 6 match no case and leave the sprite as authored.
		switch (int.Parse(AndroidNativeConstants.moreGamesFeatureSprite))
		{
			case 0:
			{
				// Codes 0 and 6 blank the sprite but leave the button's normal sprite untouched.
				this.moreGamesSprite.spriteName = string.Empty;
				break;
			}
			case 1:
			{
				this.moreGamesSprite.spriteName = "boat144";
				// The UIButton normal sprite is set too, so the button shows the same image in its
				// normal state.
				this.moreGamesSprite.GetComponent<UIButton>().normalSprite = "boat144";
				break;
			}
			case 2:
			{
				this.moreGamesSprite.spriteName = "cup144";
				this.moreGamesSprite.GetComponent<UIButton>().normalSprite = "cup144";
				break;
			}
			case 3:
			{
				this.moreGamesSprite.spriteName = "kicks144";
				this.moreGamesSprite.GetComponent<UIButton>().normalSprite = "kicks144";
				break;
			}
			case 4:
			{
				this.moreGamesSprite.spriteName = "kits144";
				this.moreGamesSprite.GetComponent<UIButton>().normalSprite = "kits144";
				break;
			}
			case 5:
			{
				this.moreGamesSprite.spriteName = "players144";
				this.moreGamesSprite.GetComponent<UIButton>().normalSprite = "players144";
				break;
			}
			case 6:
			{
				this.moreGamesSprite.spriteName = string.Empty;
				break;
			}
		}
	}

	private void Start()
	{
		this.MoreGamesFeatureSprite();
	}

	private void Update()
	{
	}
}
