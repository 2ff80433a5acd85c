/*
 * Plays tournament mode: team picking with the arrow buttons, the half-time menu, and the end
 * screen. The end screen's rematch button either advances tournament progress or replays the
 * match. Progress is read and set through the static tournament manager instance.
 */
using UnityEngine;
using Xunit;

public class TournamentTests : GameTest
{
	/// <summary>
	/// Moves team 2 one step down from its default MEX, giving HON. It then starts the match and
	/// lets the scene load, so each fact begins with USA against HON.
	/// </summary>
	private void StartTournamentMatch()
	{
		Do("click Tournament", "click DownArrow_2", "click StartButton", "wait 0.1");
	}

	[Fact]
	public void ArrowsStepBothTeamsThroughAllThirtyTwoAndEqualTeamsRefuse()
	{
		Boot();
		Do("click Tournament");
		Assert.Equal("USA", ControllerScript.team1);
		Assert.Equal("MEX", ControllerScript.team2);
		// One step up from USA gives GRE, and two steps down from there give USA and then MEX.
		Do("click UpArrow_1");
		Assert.Equal("GRE", ControllerScript.team1);
		Do("click DownArrow_1", "click DownArrow_1");
		Assert.Equal("MEX", ControllerScript.team1);
		// Equal teams refuse to start and load no scene. Thirty-two steps cycle team 2 back to
		// MEX.
		string refused = Do("click StartButton");
		Assert.Contains("Choose Different teams", refused);
		Assert.DoesNotContain("[scene]", refused);
		for (int i = 0; i < 32; i++) Do("click DownArrow_2");
		Assert.Equal("MEX", ControllerScript.team2);
		Assert.Contains("[scene] MainMenuScene", Do("click BackButton"));
	}

	[Fact]
	public void HalfTimeMenuFreezesTimeAndStartPlaysTheSecondHalf()
	{
		Boot();
		StartTournamentMatch();
		Assert.Equal("HON", Label("HUD/Team2Name"));
		Do("click PauseButton");
		Assert.Equal("HON", Label("PauseMenu(Clone)/Team2Name"));
		Do("click ResumeButton", "wait 61");
		// The half-time menu stops time. After Start, 10 seconds add 7.5 minutes, putting the
		// clock at 52.5.
		Assert.True(Shown("HalfTimeMenu(Clone)"));
		Assert.Equal(0, Time.timeScale);
		Do("click StartButton", "wait 10");
		Assert.Equal(1, Time.timeScale);
		Assert.InRange(InGameState_Script.gameTime, 52, 53);
		Assert.False(Shown("HalfTimeMenu(Clone)"));
	}

	[Fact]
	public void WinsRaiseProgressUpToThreeAndReturnToTeamSelection()
	{
		Boot();
		StartTournamentMatch();
		Do("wait 61", "click StartButton");
		Match.score_local = 1;
		Do("wait 61");
		Assert.Equal("USA", Sprite("WonLogo"));
		Assert.Equal("HON", Sprite("LostLogo"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("nextMatchButtonTitle", Sprite("RematchLabel"));
		Assert.Equal("quitTournament", Sprite("MainMenuButtonLabel"));
		Assert.False(Shown("MatchDraw"));
		Assert.Contains("[scene] TeamSelectionScene", Do("click RematchButton"));
		Assert.Equal(1, Time.timeScale);
		// A win moves progress from 0 to 1 and goes back to team selection.
		Assert.Equal(1, TorunametManagerScript.instance.tournamentProgressStatus);

		// At progress 3, a win shows no next-match label and leaves progress at 3.
		TorunametManagerScript.instance.tournamentProgressStatus = 3;
		Do("click StartButton", "wait 0.1", "wait 61", "click StartButton");
		Match.score_local = 1;
		Do("wait 61");
		Assert.Equal(string.Empty, Sprite("RematchLabel"));
		Do("click RematchButton");
		Assert.Equal(3, TorunametManagerScript.instance.tournamentProgressStatus);
	}

	[Fact]
	public void DrawOrLossRematchesAndQuittingEndsTournamentMode()
	{
		Boot();
		StartTournamentMatch();
		Do("wait 61", "click StartButton", "wait 61");
		Assert.True(Shown("MatchDraw"));
		Assert.False(Shown("WonOrLost"));
		Assert.Equal("USA", Sprite("WonLogo"));
		// A draw replays the same match, and a loss keeps progress at 0.
		Assert.Contains("[scene] GamePlayScene", Do("click RematchButton"));
		Do("wait 0.1", "wait 61", "click StartButton");
		Match.score_visiting = 1;
		Do("wait 61");
		Assert.Equal("HON", Sprite("WonLogo"));
		Assert.Equal(0, TorunametManagerScript.instance.tournamentProgressStatus);
		Do("click MainMenuButton", "wait 0.1");
		// Leaving by the main menu ends tournament mode and restores time, so a later quick match
		// shows the normal summary.
		Assert.False(ControllerScript.isTorunament);
		Assert.Equal(1, Time.timeScale);

		Do("click QuickPlayButton", "click StartButton", "wait 0.1");
		PlayToFullTime(0, 0);
		Assert.True(Shown("SummaryMenu(Clone)"));
		Assert.False(Shown("MatchSummaryMenu(Clone)"));
	}
}
