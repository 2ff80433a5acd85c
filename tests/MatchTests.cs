/*
 * Drives whole matches through the GameTest helpers. Each fact boots, starts a level match, feeds
 * scripted steps to Do, then checks HUD labels, sprites, static game flags and the log text that
 * Do returns. Static fields such as the Match scores, ControllerScript flags, store counts and
 * GameStatsScript tallies are written directly mid-match, so the clock, summary and end menus see
 * chosen results without those results being played out. At the default length setting the asserts
 * fix the clock rate at 0.75 game minutes per real second, so a 45-minute half takes 60 seconds.
 */
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	/// <summary>
	/// Each read calls Get again instead of caching the component.
	/// </summary>
	private static Sphere Ball { get { return Get<Sphere>("Ball"); } }
	/// <summary>
	/// The sprint facts read the meter here. 1 is the value it settles at after five idle seconds.
	/// </summary>
	private static float Slider { get { return Get<UISlider>("SprintSlider").value; } }

	[Fact]
	public void HudShowsTeamsScoreAndClockAndPauseOpensOneMenu()
	{
		Boot();
		StartLevelMatch();
		// The HUD picks up the written scores during the next wait. That wait also moves the clock
		// from 0 to 15, since 20 seconds at 0.75 minutes each is 15.
		Match.score_local = 2;
		Match.score_visiting = 1;
		Do("wait 20");
		Assert.Equal("ENG", Label("HUD/Team1Name"));
		Assert.Equal("USA", Label("HUD/Team2Name"));
		Assert.Equal("2 - 1", Label("HUD/Score"));
		Assert.Equal("15", Label("HUD/Timer"));
		// Two Escape presses in a row must still leave a single pause menu, and so must resuming
		// and then pausing by button.
		Do("key Escape", "key Escape");
		Assert.Equal(1, Count("PauseMenu(Clone)"));
		Do("click ResumeButton", "click PauseButton");
		Assert.Equal(1, Count("PauseMenu(Clone)"));
	}

	[Fact]
	public void SprintMeterFillsWhileHeldWithTheBallThenDrains()
	{
		Boot();
		StartLevelMatch();
		// Holding for half a second puts the meter near 0.5, so it moves about one unit per second
		// while sprint is on.
		Do("press SprintButton", "wait 0.5");
		Assert.True(ControllerScript.sprintEnabled);
		Assert.InRange(Slider, 0.4f, 0.6f);
		// After 1.5 seconds of holding, sprint has switched itself off even though the button is
		// still down.
		Do("wait 1");
		Assert.False(ControllerScript.sprintEnabled);
		// The value is captured after the cut-out, so the next hold can be shown to keep raising
		// the meter without turning sprint back on.
		float full = Slider;
		Do("release SprintButton", "press SprintButton", "wait 1");
		Assert.False(ControllerScript.sprintEnabled);
		Assert.True(Slider > full);
		// After five idle seconds the meter reads 1, to one decimal place.
		Do("release SprintButton", "wait 5");
		Assert.Equal(1, Slider, 1);

		// With no ball owner, a press neither enables sprint nor moves the meter off 1.
		Ball.owner = null;
		Do("press SprintButton", "wait 0.5");
		Assert.False(ControllerScript.sprintEnabled);
		Assert.Equal(1, Slider, 1);
	}

	[Fact]
	public void GoldenShoeTogglesOnceBoughtAndPassAndKickSetTheirFlags()
	{
		Boot();
		StartLevelMatch();
		// Before the shoe is bought, a click only opens the purchase dialog and leaves the flag
		// off.
		Do("click GoldenShoeButton");
		Assert.True(Shown("GoldenShoeDialog(Clone)"));
		Assert.False(ControllerScript.playerGoldenShoeEnabled);
		Do("click CloseButton");
		// Once the shoe is unlocked, each click toggles the flag and swaps both button sprites, so
		// the second click puts normalButton back on the sprint button.
		StoreItemsManagerScript.unlockGoldenShoe();
		Do("click GoldenShoeButton");
		Assert.True(ControllerScript.playerGoldenShoeEnabled);
		Assert.Equal("goldenShoePressed", Sprite("GoldenShoeButton"));
		Assert.Equal("goldenButton", Sprite("SprintButton"));
		Do("click GoldenShoeButton");
		Assert.False(ControllerScript.playerGoldenShoeEnabled);
		Assert.Equal("normalButton", Sprite("SprintButton"));
		// Pressing both buttons in one step must set both flags together.
		Do("press PassButton", "press KickButton");
		Assert.True(ControllerScript.playerPassEnabled && ControllerScript.playerKickEnabled);
	}

	[Fact]
	public void SnatchSpendsFreeSnatchesThenOpensItsDialogAndNeverWithTheBall()
	{
		// This is set before Boot, so the match starts with two free snatches on the counter.
		StoreItemsManagerScript.perfectSnatchAvailableCount = 2;
		Boot();
		StartLevelMatch();
		// While the ball still has an owner, the click is ignored and the counter stays at 2.
		Do("click SnatchButton");
		Assert.False(ControllerScript.playerForceSnatchEnabled);
		Assert.Equal("2", Label("SnatchCounter"));
		// Once the ball is loose, each click spends one free snatch, so two clicks take the
		// counter from 2 to 0 and turn the flag on.
		Ball.owner = null;
		Do("click SnatchButton", "click SnatchButton");
		Assert.True(ControllerScript.playerForceSnatchEnabled);
		Assert.Equal("0", Label("SnatchCounter"));
		// With none left, the click opens the purchase dialog and the stored count stays at 0.
		Do("click SnatchButton");
		Assert.True(Shown("PerfectSnatchDialog(Clone)"));
		Assert.Equal(0, StoreItemsManagerScript.perfectSnatchAvailableCount);

		// After buying, the flag is cleared by hand so the next click can be seen to set it
		// without any dialog, even though the counter is 0.
		StoreItemsManagerScript.unlockPerfectSnatch();
		ControllerScript.playerForceSnatchEnabled = false;
		Do("click CloseButton", "click SnatchButton");
		Assert.True(ControllerScript.playerForceSnatchEnabled);
		Assert.False(Shown("PerfectSnatchDialog(Clone)"));
	}

	[Fact]
	public void JoystickFollowsTheFingerWithDeadZoneAndNormalising()
	{
		Boot();
		StartLevelMatch();
		Joystick_Script stick = Get<Joystick_Script>("Joystick");
		// A touch beginning at x 260 gives 0.5 on x. A Moved touch at 215 falls inside the dead
		// zone and yields exactly 0.
		Do("touch 260 200 Began");
		Assert.Equal(0.5f, stick.position.x, 3);
		Do("touch 215 200 Moved");
		Assert.Equal(0, stick.position.x);
		// A point far off on both axes pins x at 1 and y at -1, so each axis is limited on its
		// own. A vector of length one could not have both axes at full size.
		Do("touch 900 20 Moved");
		Assert.Equal(1, stick.position.x, 3);
		Assert.Equal(-1, stick.position.y, 3);
		// A frame with no touch returns the stick to 0.
		Do("wait 0.1");
		Assert.Equal(0, stick.position.x);
	}

	[Fact]
	public void TouchButtonsSetPassShootAndSprintFlags()
	{
		Boot();
		StartLevelMatch();
		// In these asserts, 1050,150 is the pass button, 1150,150 is shoot and 1050,250 is sprint.
		Do("touch 1050 150 Ended");
		Assert.True(Ball.pressiPhonePassButton);
		Do("touch 1150 150 Stationary");
		Assert.True(Ball.pressiPhoneShootButton);
		// Lifting the shoot finger sets the ended flag and clears the held flag in the same step.
		Do("touch 1150 150 Ended");
		Assert.True(Ball.pressiPhoneShootButtonEnded);
		Assert.False(Ball.pressiPhoneShootButton);
		Do("touch 1050 250 Stationary");
		Assert.True(ControllerScript.sprintEnabled);

		// One frame with a finger on each button and then one elsewhere.
		Input.AddTouch(new Touch { position = new Vector2(1050, 250), phase = TouchPhase.Stationary });
		Input.AddTouch(new Touch { position = new Vector2(1150, 150), phase = TouchPhase.Stationary, fingerId = 1 });
		Input.AddTouch(new Touch { position = new Vector2(1050, 150), phase = TouchPhase.Ended, fingerId = 2 });
		// The stepped touch carries finger id 3, so four fingers are down at once and each button
		// must still be matched by its own touch.
		Do("touch 600 400 Stationary 3");
		Assert.True(ControllerScript.sprintEnabled && Ball.pressiPhoneShootButton && Ball.pressiPhonePassButton);
	}

	[Fact]
	public void CameraTrailsTheShadowDampedAndTheShadowStaysFlat()
	{
		Boot();
		StartLevelMatch();
		Transform camera = Camera.main.transform;
		Assert.InRange(camera.position.y, 0.01f, 2);
		// The camera follows the shadow, not the ball. After five seconds of damping it rests at
		// an offset of (0, 5, -10) from the shadow at (3, 0, 0).
		Find("Shadow_Ball").transform.position = new Vector3(3, 0, 0);
		Do("wait 5");
		Assert.Equal(5, camera.position.y, 2);
		Assert.Equal(3, camera.position.x, 2);
		Assert.Equal(-10, camera.position.z, 2);
		// A pitch of 26.57 degrees is atan(5 / 10), the angle of looking down from 5 up and 10
		// back onto the shadow.
		Assert.Equal(26.57f, camera.eulerAngles.x, 1);
		// An x rotation of 270 keeps the shadow lying flat.
		Assert.Equal(270, Find("Shadow_Ball").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void ClockEndsTheFirstHalfAtFortyFiveAndTheMatchAtNinety()
	{
		Boot();
		StartLevelMatch();
		// At 0.75 minutes per second the 45th minute lands at 60 seconds, so the first 59 seconds
		// must be quiet and the next 1.5 must whistle exactly once.
		Assert.DoesNotContain("whistle", Do("wait 59"));
		Assert.False(Shown("SummaryMenu(Clone)"));
		Assert.Contains("plays whistle once", Do("wait 1.5"));
		Assert.Equal("HALF TIME", Label("SummaryMenu(Clone)/Title"));
		// The clock holds at 45 while the half-time summary is up.
		Do("wait 5");
		Assert.Equal(45, InGameState_Script.gameTime);
		// Thirty seconds of the second half add 22.5 minutes, giving 67.5.
		Do("click ContinueButton", "wait 30");
		Assert.InRange(InGameState_Script.gameTime, 67, 68);
		// A late visiting goal makes USA the winner at 90 minutes, and the played-match count
		// becomes 1.
		Match.score_visiting = 1;
		Assert.Contains("plays whistle once", Do("wait 31"));
		Assert.Equal("SUMMARY", Label("SummaryMenu(Clone)/Title"));
		Assert.Equal("USA", ControllerScript.winningTeam);
		Assert.False(ControllerScript.matchDraw);
		Assert.Equal(1, ControllerScript.totalNumberOfMatchesPlayed());
	}

	[Fact]
	public void MatchLengthAndDrawFollowTheRules()
	{
		// Length factor 1 is set before Boot and shortens each half to 30 real seconds, so 31
		// seconds reach half time.
		ControllerScript.setGamePlayTimeFactor(1);
		Boot();
		StartLevelMatch();
		Do("wait 31");
		Assert.True(Shown("SummaryMenu(Clone)"));
		// The continue button needs about three seconds to appear. A goalless full time gives a
		// draw, an empty winner and no stars for the opponent.
		Do("wait 3", "click ContinueButton", "wait 31");
		Assert.True(ControllerScript.matchDraw);
		Assert.Equal(string.Empty, ControllerScript.winningTeam);
		Assert.Equal(0, Levels.getStarsForCountry("USA"));
	}

	[Fact]
	public void SummaryShowsTheStatsAndOffersRatingOrAdRemovalByMatchCount()
	{
		Boot();
		StartLevelMatch();
		// The stats are written before half time so the summary's per-team labels can be checked.
		// Suffix 1 is the own team and suffix 2 is the opponent.
		GameStatsScript.ownTeamPasses = 7;
		GameStatsScript.otherTeamCorner = 3;
		GameStatsScript.ownTeamAttacks = 4;
		// Right after the whistle the continue button is hidden. Three seconds later the summary
		// is filled in.
		Do("wait 61");
		Assert.False(Shown("ContinueButton"));
		Do("wait 3");
		Assert.Equal("7", Label("Passes1"));
		Assert.Equal("3", Label("Corners2"));
		Assert.Equal("4", Label("Attacks1"));
		Assert.Equal("ENG", Sprite("Content/Team1Flag"));
		// The half-time summary offers nothing, while the first full-time summary offers ad
		// removal.
		Assert.False(Shown("RemoveAdsDialog(Clone)"));
		PlayToFullTime(1, 1);
		Assert.True(Shown("RemoveAdsDialog(Clone)"));
		Assert.Equal("1", Label("Goals1"));

		// The second match offers rating instead, and rating records the app as rated.
		Do("click CloseButton", "click ContinueButton", "click RestartButton", "wait 0.1");
		PlayToFullTime(0, 0);
		Assert.True(Shown("RateUsDialog(Clone)"));
		Do("click RateNowButton");
		Assert.True(AndroidNativeConstants.hasUserRatedApp());

		// With the app rated and ads off, the next two matches offer neither dialog.
		StoreItemsManagerScript.turnOffAds();
		Do("click ContinueButton", "click RestartButton", "wait 0.1");
		PlayToFullTime(0, 0);
		Do("click ContinueButton", "click RestartButton", "wait 0.1");
		PlayToFullTime(0, 0);
		Assert.False(Shown("RateUsDialog(Clone)") || Shown("RemoveAdsDialog(Clone)"));
	}

	[Fact]
	public void WinShowsNextMatchAndStarsCappedAtThreeThenOpensTheCountryMenu()
	{
		Boot();
		StartLevelMatch();
		// A five-goal win is capped at three stars, and no store item is offered after a win.
		PlayToFullTime(5, 0);
		Do("click ContinueButton");
		Assert.Equal("NEXT MATCH", Label("RestartButton/Label"));
		Assert.Equal("You won the Match by 5 Goals", Label("MatchEndMenu(Clone)/Title"));
		Assert.Equal("3_star", Sprite("MatchEndMenu(Clone)/Stars"));
		Assert.Equal("5 - 0", Label("MatchEndMenu(Clone)/Goals"));
		Assert.False(Shown("GoldenShoeDialog(Clone)") || Shown("PerfectSnatchDialog(Clone)"));
		// Next match opens the country list, where USA in slot 0 shows its stars and MEX sits in
		// slot 1.
		Do("click RestartButton", "wait 0.1");
		Assert.Equal("3_star", Sprite("0/Status/Info/Stars"));
		Assert.Equal("MEX", Label("1/Status/Info/Name"));
		Do("click BackButton", "click BackButton", "click Tournament", "click BackButton", "wait 0.1");
		Assert.True(Shown("MainMenu(Clone)"));
	}

	[Fact]
	public void LossOffersAStoreItemByMatchCountAndReplays()
	{
		Boot();
		StartLevelMatch();
		// A first-match loss shows the ad-removal dialog, which is closed before continuing. The
		// end menu then offers Perfect Snatch and a replay.
		PlayToFullTime(0, 1);
		Do("click RemoveAdsDialog(Clone)/Dialog/Body/CloseButton", "click ContinueButton");
		Assert.True(Shown("PerfectSnatchDialog(Clone)"));
		Assert.Equal("REPLAY", Label("RestartButton/Label"));
		Assert.Contains("[scene] GamePlayScene", Do("click CloseButton", "click RestartButton"));
		Do("wait 0.1");
		// The second match offers rating, and its draw leads to a Golden Shoe offer.
		PlayToFullTime(1, 1);
		Do("click RateLaterButton", "click ContinueButton");
		Assert.True(Shown("GoldenShoeDialog(Clone)"));
		Do("click CloseButton");
		Assert.Contains("[scene] MainMenuScene", Do("click MainMenuButton"));
		Do("wait 0.1");
		Assert.True(Shown("MainMenu(Clone)"));
	}

	[Fact]
	public void QuickMatchEndOffersARematch()
	{
		Boot();
		// In a quick match the end menu offers a rematch, shows no stars and leaves the opponent's
		// stars at 0.
		Do("click QuickPlayButton", "click StartButton", "wait 0.1");
		PlayToFullTime(2, 0);
		Do("click RemoveAdsDialog(Clone)/Dialog/Body/CloseButton", "click ContinueButton");
		Assert.Equal("REMATCH", Label("RestartButton/Label"));
		Assert.False(Shown("MatchEndMenu(Clone)/Stars"));
		Assert.Equal(0, Levels.getStarsForCountry(Levels.selectedOponentCountry));
		Assert.Contains("[scene] GamePlayScene", Do("click RestartButton"));
	}

	[Fact]
	public void WinningTheNewestCountryUnlocksTheNextAndStarsOnlyRise()
	{
		Boot();
		StartLevelMatch();
		// Stars equal the goal margin capped at three: 2-0 gives 2 and 4-1 gives 3. Beating USA
		// opens country 1 of map 0.
		PlayToFullTime(2, 0);
		Assert.Equal(2, Levels.getStarsForCountry("USA"));
		Assert.Equal(1, Levels.highestUnlockedCountryForMap(0));

		Do("click ContinueButton", "click RestartButton", "wait 0.1", "click USA", "click StartButton", "wait 0.1");
		// A 1-0 replay would give 1 star, but stars only rise, so USA stays at 2 and nothing new
		// unlocks.
		PlayToFullTime(1, 0);
		Assert.Equal(2, Levels.getStarsForCountry("USA"));
		Assert.Equal(1, Levels.highestUnlockedCountryForMap(0));
		Assert.Equal(0, Levels.highestUnlockedMap());

		Do("click ContinueButton", "click RestartButton", "wait 0.1", "click MEX", "click StartButton", "wait 0.1");
		// Beating MEX unlocks map 1, and its button then shows the unlocked sprite.
		PlayToFullTime(4, 1);
		Assert.Equal(3, Levels.getStarsForCountry("MEX"));
		Assert.Equal(1, Levels.highestUnlockedMap());
		Do("click ContinueButton", "click RestartButton", "wait 0.1");
		Assert.Equal("1", Button("Map1"));
	}

	[Fact]
	public void PauseFreezesTimeShowsTheMatchAndOffersItsButtons()
	{
		Boot();
		StartLevelMatch();
		Match.score_local = 1;
		// Pausing after 30 seconds sets the time scale to 0. The pause menu mirrors the HUD clock
		// and score while the radar is hidden.
		Do("wait 30", "click PauseButton", "wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Label("HUD/Timer"), Label("PauseMenu(Clone)/Clock"));
		Assert.Equal("1 - 0", Label("PauseMenu(Clone)/Goals"));
		Assert.Equal("USA", Sprite("PauseMenu(Clone)/Team2Flag"));
		Assert.False(Shown("Radar"));
		// The game minute must not move during three paused seconds.
		float minute = InGameState_Script.gameTime;
		Do("wait 3");
		Assert.Equal(minute, InGameState_Script.gameTime);
		// The high-scores button logs an analytics event and tries a silent Play Games sign-in.
		string scores = Do("click HighScoresButton");
		Assert.Contains("[analytics] HIGHSCOREBUTTON_CLICKED", scores);
		Assert.Contains("[play games] silent sign-in", scores);
		Do("click MoreGamesButton", "click CloseButton", "click ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Radar"));
		// Restart and quit each load a scene from the pause menu. The wait lets the reload finish
		// before pausing again.
		Assert.Contains("[scene] GamePlayScene", Do("click PauseButton", "click RestartButton"));
		Assert.Contains("[scene] MainMenuScene", Do("wait 0.1", "click PauseButton", "click QuitButton"));
	}

	[Fact]
	public void SoundEffectsOnlyWithSoundOnAndRadarFollowsItsSetting()
	{
		// Radar is switched off before Boot and sound after it, so both settings are in force when
		// the match starts.
		ControllerScript.toggleRadarOnOff(false);
		Boot();
		ControllerScript.toggleSoundOnOff(false);
		StartLevelMatch();
		Assert.False(Shown("Radar"));
		// With sound off, the half-time whistle stays silent.
		Assert.DoesNotContain("whistle", Do("wait 61"));
		SoundEffectManager.instance.playGoalSound();
		Assert.DoesNotContain("goal", Output());
		// Turning sound back on makes the same call play the goal sound once.
		ControllerScript.toggleSoundOnOff(true);
		SoundEffectManager.instance.playGoalSound();
		Assert.Contains("[audio] SoundEffectManager plays goal once", Output());
	}
}
