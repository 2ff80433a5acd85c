/*
 * Tests of the ad slots: each test sets AdConstants.currentState, has the AdManager on the object
 * tagged UI react through ChangeState, and reads the lines that call prints; the slot priorities
 * are kept as numeric strings.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// Output empties the captured text, so the result holds only what this state change printed.
	/// </summary>
	private string ChangeState(AdConstants.States state)
	{
		AdConstants.currentState = state;
		GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
		return Output();
	}

	[Fact]
	public void PauseScreenShowsItsInterstitial()
	{
		Boot();
		StartLevelMatch();
		Assert.Contains("[ads] interstitial shown", Do("click PauseButton"));
	}

	[Fact]
	public void SlotsRunInOrderAndAFullScreenAdStopsLaterSlots()
	{
		Boot();
		string gameOver = ChangeState(AdConstants.States.OnGameOver);
		Assert.Contains("interstitial shown", gameOver);
		Assert.DoesNotContain("video shown", gameOver);

		// The video now has priority 1 and the interstitial 2, so the video goes first and, being
		// full screen, keeps the interstitial from showing.
		AdConstants.fOnGameoverInterstital = "2";
		AdConstants.fOnGameoverVideo = "1";
		gameOver = ChangeState(AdConstants.States.OnGameOver);
		Assert.Contains("video shown", gameOver);
		Assert.DoesNotContain("interstitial shown", gameOver);

		AdConstants.fOnPlayingBanner = "3";
		AdConstants.fOnPlayingInterstital = "3";
		// With the banner and the interstitial both at 3, both are shown, banner first.
		Assert.Equal("[ads] banner shown at bottom\n[ads] interstitial shown\n", ChangeState(AdConstants.States.OnPlaying).Replace("\r", ""));
	}

	[Fact]
	public void BannerZeroHidesOnlyOnTheMainMenu()
	{
		Boot();
		AdConstants.fOnMainMenuBanner = "0";
		AdConstants.fOnPauseBanner = "0";
		Assert.Contains("[ads] banner hidden", ChangeState(AdConstants.States.OnMainMenu));
		// Once the pause interstitial's line is taken out nothing remains, so a zero pause banner
		// prints no hide line.
		Assert.Equal(string.Empty, ChangeState(AdConstants.States.OnPause).Replace("[ads] interstitial shown\n", ""));
	}

	[Fact]
	public void AdsTurnedOffShowNothingButMoreGamesStillOpensOnce()
	{
		Boot();
		StoreItemsManagerScript.turnOffAds();
		Assert.Equal(string.Empty, ChangeState(AdConstants.States.OnMainMenu) + ChangeState(AdConstants.States.OnPause));
		Do("click MoreGamesButton");
		Assert.Equal(1, Count("MoreGamesMenu(Clone)"));
	}

	[Fact]
	public void PriorityThatIsNotANumberThrows()
	{
		Boot();
		AdConstants.fOnPauseInterstital = "first";
		Assert.Throws<FormatException>(() => ChangeState(AdConstants.States.OnPause));
	}

	[Fact]
	public void AdMobBannerAtStartAndInterstitialOnRequest()
	{
		Assert.Contains("[admob] banner shown at top", Boot());
		Assert.Contains("[admob] interstitial shown", Do("gui Request Intestail"));
	}
}
