/*
 * Checks shared dialogs and outside services. These are the alert dialog, driven by static fields
 * and a static confirm event, the rate-us and more-games menus, the featured-game tween, and Play
 * Games sign-in and score reporting. Each fact reads the log text that Do and Output return to see
 * which link, analytics event or service call a click caused.
 */
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void AlertOkRunsTheWaitingHandlerOnce()
	{
		Boot();
		int calls = 0;
		// The handler is attached before the dialog is made. The dialog then shows the text and
		// close button set in these static fields.
		AlertDialogManager.AlertDialogConfirmButtonClicked += () => calls++;
		AlertDialogManager.descriptionText = "Sure?";
		AlertDialogManager.enableCloseButton = true;
		Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Assert.Equal("Sure?", Label("Description"));
		Assert.True(Shown("AlertDialog(Clone)/Body/CloseButton"));
		Do("click OkButton");
		Assert.Equal(1, calls);
		Assert.False(Shown("AlertDialog(Clone)"));
		// A second alert's OK must not call the handler again, so confirming removes it.
		Object.Instantiate(Resources.Load("SubMenus/AlertDialog"));
		Do("click OkButton");
		Assert.Equal(1, calls);
	}

	[Fact]
	public void RateUsRecordsTheRatingAndOpensTheStorePageOrCloses()
	{
		Boot();
		Object.Instantiate(Resources.Load("SubMenus/RateUsDialog"));
		// Later only closes the dialog, while rating records the choice and opens the store page.
		Do("click RateLaterButton");
		Assert.False(Shown("RateUsDialog(Clone)"));
		Assert.False(AndroidNativeConstants.hasUserRatedApp());
		Assert.Contains("[url] " + AndroidNativeConstants.ratepopubUrl, Do("click RateUsButton"));
		Assert.True(AndroidNativeConstants.hasUserRatedApp());
	}

	[Fact]
	public void MoreGamesOpensOnceFromEveryButtonAndItsLinksLogAndOpen()
	{
		Boot();
		Do("click MoreGamesButton");
		Assert.Equal(1, Count("MoreGamesMenu(Clone)"));
		Assert.Equal("cup144", Sprite("FeatureGame"));
		string feature = Do("click FeatureGame");
		Assert.Contains("[analytics] MORE_GAMES_FEATURE_LINK", feature);
		Assert.Contains("[url] " + AndroidNativeConstants.moreGamesFeatureLink, feature);
		Assert.Contains("[url] " + AndroidNativeConstants.ratepopubMoreGamesUrl, Do("click GameLink5"));
		Assert.Contains("[analytics] MORE_GAMES_TWTIITER", Do("click ShareTwitter"));
		Do("click CloseButton");
		Assert.Equal(0, Count("MoreGamesMenu(Clone)"));

		// Ads are turned off first so no ad dialog covers the summary. The menu must open once
		// from the pause menu and once from the match end menu.
		StoreItemsManagerScript.turnOffAds();
		Do("click QuickPlayButton", "click StartButton", "wait 0.1", "click PauseButton", "click MoreGamesButton");
		Assert.Equal(1, Count("MoreGamesMenu(Clone)"));
		Do("click CloseButton", "click ResumeButton");
		PlayToFullTime(0, 1);
		Do("click ContinueButton", "click MatchEndMenu(Clone)/MoreGamesButton");
		Assert.Equal(1, Count("MoreGamesMenu(Clone)"));
	}

	[Fact]
	public void FacebookOpensTheWebPageWithNoAppInstalled()
	{
		Boot();
		Assert.Contains("[url] http://facebook.com/", Do("click FacebookButton"));
	}

	[Fact]
	public void FeaturedGameScalesInAndOpensItsStorePage()
	{
		Boot();
		// The button grows from 0, is near half size after one second and full size after 2.1, by
		// which point its iTween is gone.
		Assert.Equal(0, Find("FeaturedGameButton").transform.localScale.x);
		Do("wait 1");
		Assert.InRange(Find("FeaturedGameButton").transform.localScale.x, 0.4f, 0.6f);
		Do("wait 1.1");
		Assert.Equal(1, Find("FeaturedGameButton").transform.localScale.x);
		Assert.Null(Get<iTween>("FeaturedGameButton"));
		Assert.Contains("[url] " + AndroidNativeConstants.moreGamesFeatureLink, Do("click FeaturedGameButton"));
	}

	[Fact]
	public void GooglePlaySignsInSilentlyThenOnRequestAndScoresGoThroughTheManager()
	{
		Assert.Contains("[play games] silent sign-in: no account", Boot());
		// An interactive sign-in with no account fails and logs the failure. The later actions
		// each first try a silent sign-in.
		string signIn = Do("gui Sign In");
		Assert.Contains("[play games] interactive sign-in: no account", signIn);
		Assert.Contains("Auth failed!!", signIn);
		Assert.Contains("[play games] silent sign-in", Do("click LeaderboardButton"));
		Assert.Contains("[play games] silent sign-in", Do("gui Report score 2"));
		Assert.Contains("[play games] silent sign-in", Do("gui Show  Exact Leaderboard"));

		// Reporting a score before connecting logs nothing. Once the state says connected, the
		// score reaches the leaderboard.
		AndroidNativeConstants.SaveScoreinLeaderboard(7);
		Assert.DoesNotContain("score", Output());
		GooglePlayConnection.state = GPConnectionState.STATE_CONNECTED;
		AndroidNativeConstants.SaveScoreinLeaderboard(7);
		Assert.Contains("[play services] score 7 to leaderboard_score", Output());
	}
}
