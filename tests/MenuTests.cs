/*
 * Exercises the menu flow from the main menu through team, map and country selection, the match
 * title, settings and stadium choice. It checks what is on screen against the saved values read
 * back through Levels and ControllerScript. Boot takes the own team: an empty string starts with
 * none, no argument starts as ENG in these asserts, and a code such as CRC starts as that team.
 * Progress is set directly through Levels before the clicks, so each fact starts from a chosen
 * unlock state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void OwnTeamIsChosenAndSavedAndAChangeAsksFirstThenResetsProgress()
	{
		// With no own team chosen, the team menu has no back button.
		Boot("");
		Do("click PlayLevelsButton");
		Assert.False(Shown("Panel/BackButton"));
		Do("click Continent3");
		// Slot 1 of continent 3 is empty, and its collider is disabled so it cannot be clicked.
		Assert.Equal("AUS", Label("Teams/0/Plate/Name"));
		Assert.Equal(string.Empty, Label("Teams/1/Plate/Name"));
		Assert.False(Find("Teams/1").transform.GetChild(0).GetComponent<BoxCollider>().enabled);
		// Picking a team saves it and closes the selection menu.
		Do("click Continent5", "click ENG");
		Assert.Equal("ENG", Levels.selectedOwnTeam());
		Assert.False(Shown("SelectTeamMenu(Clone)"));

		// Progress is raised first so the reset on a team change can be seen. The new team is not
		// saved until the warning is confirmed.
		Levels.setHighestUnlockedMap(2);
		Do("click BackButton", "click SettingsButton", "click 6_ChangeTeam", "click USA");
		Assert.Equal("You are going to select new team, this will delete all your game data", Label("Description"));
		Assert.Equal("ENG", Levels.selectedOwnTeam());
		Do("click OkButton");
		Assert.Equal("USA", Levels.selectedOwnTeam());
		Assert.Equal(0, Levels.highestUnlockedMap());
		Assert.Equal("USA", Sprite("CurrentSelectedTeamFlag"));
	}

	[Fact]
	public void MapMenuShowsUnlockedAndLockedMapsAndALockedOneAsksBillingForUnlockAll()
	{
		Boot();
		// With map 1 as the newest unlocked map, only it carries an iTween, and maps beyond it
		// show their locked sprites.
		Levels.setHighestUnlockedMap(1);
		Do("click PlayLevelsButton");
		Assert.Equal("1", Button("Map1"));
		Assert.Equal("2_locked", Button("Map2"));
		Assert.NotNull(Get<iTween>("Map1"));
		Assert.Null(Get<iTween>("Map0"));
		// A locked map asks to buy unlock-all. With billing unpaid, both progress and the sprite
		// stay unchanged.
		Assert.Contains("[billing] purchase " + AndroidNativeConstants.INAPPKEY_UNLOCK_ALL + ": not paid", Do("click Map3", "click OkButton"));
		Assert.Equal(1, Levels.highestUnlockedMap());
		Assert.Equal("3_locked", Button("Map3"));
		// An unlocked map opens its country list and stores its number as the selected map.
		Do("click Map1");
		Assert.True(Shown("CountrySelectionMenu(Clone)"));
		Assert.Equal(1, Levels.selectedMapNumber);
	}

	[Fact]
	public void CountryMenuShowsStarsAndLocksStepsPastTheOwnTeamAndOpensTheMatchTitle()
	{
		Boot("CRC");
		Levels.setHighestUnlockedMap(1);
		// Country 1 is stored, yet opening the menu raises it to 2, which the test name ties to
		// stepping past the own team CRC.
		Levels.setHighestUnlockedCountryForMap(1, 1);
		Levels.setStarsForCountry("HON", 2);
		Do("click PlayLevelsButton", "click Map1");
		Assert.Equal(2, Levels.highestUnlockedCountryForMap(1));
		Assert.Equal("HON", Label("0/Status/Info/Name"));
		Assert.Equal("2_star", Sprite("0/Status/Info/Stars"));
		// Slot 0 shows its saved two stars and an unplayed slot shows none. Slot 3 is locked, and
		// this map has no slot 8.
		Assert.Equal("0_star", Sprite("2/Status/Info/Stars"));
		Assert.True(Shown("3/LOCKED") && Shown("3/Status/Lock"));
		Assert.False(Shown("Countries/8"));

		// Choosing the own team gives an alert with no close button.
		Do("click CRC");
		Assert.StartsWith("You cannot play match with your own team", Label("Description"));
		Assert.False(Shown("AlertDialog(Clone)/Body/CloseButton"));
		Do("click OkButton");
		// A locked country also asks for unlock-all and, when unpaid, changes nothing.
		Assert.Contains(AndroidNativeConstants.INAPPKEY_UNLOCK_ALL + ": not paid", Do("click 3/LOCKED", "click OkButton"));
		Assert.Equal(2, Levels.highestUnlockedCountryForMap(1));

		// A valid opponent opens the match title with the own team as team 1. Back returns to the
		// country list.
		Do("click COL");
		Assert.Equal("CRC", Label("MatchTitleMenu(Clone)/Team1Name"));
		Assert.Equal("COL", Sprite("MatchTitleMenu(Clone)/Team2Flag"));
		Do("click BackButton");
		Assert.True(Shown("CountrySelectionMenu(Clone)"));
	}

	[Fact]
	public void CountryMenuAfterTheLastCountryOfTheNewestMapUnlocksTheNextMap()
	{
		Boot("MEX");
		// Here map 0 at country 1 counts as finished, so opening map 0 unlocks map 1 and keeps the
		// map menu open.
		Levels.setHighestUnlockedCountryForMap(0, 1);
		Do("click PlayLevelsButton", "click Map0");
		Assert.Equal(1, Levels.highestUnlockedMap());
		Assert.True(Shown("MapSelectionMenu(Clone)"));

		// On map 5 at country 12, the stored map stays 5 and the country list opens.
		Levels.setHighestUnlockedMap(5);
		Levels.setHighestUnlockedCountryForMap(5, 12);
		Levels.setSelectedOwnTeam("GRE");
		Levels.selectedOwnCountry = "GRE";
		Do("click Map5");
		Assert.Equal(5, Levels.highestUnlockedMap());
		Assert.True(Shown("CountrySelectionMenu(Clone)"));
	}

	[Fact]
	public void MatchTitleStartsTheMatchWithPlayingAds()
	{
		Boot();
		// With the ads flag set to the string 1, starting the match shows a video before the scene
		// loads.
		AdConstants.fOnPlayingVideo = "1";
		Do("click PlayLevelsButton", "click Map0", "click USA");
		Assert.Equal("ENG", Label("Team1Name"));
		Assert.Equal("USA", Label("Team2Name"));
		string start = Do("click StartButton");
		Assert.Contains("[ads] video shown", start);
		Assert.Contains("[scene] GamePlayScene", start);
	}

	[Fact]
	public void QuickMatchPicksAnOpponentFromContinentFiveNeverTheOwnTeam()
	{
		Boot("ENG");
		// Thirty draws give a repeat of the own team many chances to surface. Every opponent must
		// come from continent 5.
		for (int i = 0; i < 30; i++)
		{
			Do("click QuickPlayButton");
			Assert.NotEqual("ENG", Label("Team2Name"));
			Assert.Contains(Label("Team2Name"), Levels.teamsForContinent(5));
			Do("click BackButton");
			Assert.True(Shown("MainMenu(Clone)"));
		}
	}

	[Fact]
	public void QuickMatchWithoutAnOwnTeamAsksForOne()
	{
		Boot("");
		Do("click QuickPlayButton");
		string drawn = Label("Team2Name");
		// The drawn opponent is picked as the own team, so a new opponent must be drawn and its
		// flag must match.
		Do("click Continent5", "click " + drawn);
		Assert.Equal(drawn, Label("Team1Name"));
		Assert.Equal(drawn, Levels.selectedOwnTeam());
		Assert.NotEqual(drawn, Label("Team2Name"));
		Assert.Equal(Label("Team2Name"), Sprite("Team2Flag"));
	}

	[Fact]
	public void SettingsShowAndStoreMusicRadarSharingAndOpenPages()
	{
		Boot();
		Do("click SettingsButton");
		Assert.Equal("MusicOnButton", Sprite("MusicButton"));
		Assert.Equal("ENG", Sprite("CurrentSelectedTeamFlag"));
		// The music button toggles the stored sound setting and logs both the audio change and an
		// analytics event.
		string off = Do("click MusicButton");
		Assert.Contains("[audio] BackgroundMusic stops music", off);
		Assert.Contains("[analytics] MUSIC_OFF", off);
		Assert.False(ControllerScript.isSoundOn());
		Assert.Contains("[audio] BackgroundMusic plays music", Do("click MusicButton"));
		// The radar and sharing toggles reuse the music sprites and must read the same after
		// leaving and reopening settings.
		Do("click RadarSwitchButton", "click FacebookShareButton");
		Assert.False(ControllerScript.isRadarOn());
		Assert.True(ControllerScript.isFacebookSharingEnabled());
		Assert.Equal("MusicOffButton", Sprite("RadarSwitchButton"));
		Assert.Contains("[url] " + AndroidNativeConstants.ratepopubUrl, Do("click RateUsButton"));
		Assert.Contains("[analytics] FACEBOOK_BUTTON_CLICKED", Do("click FacebookButton"));
		Do("click BackButton");
		Assert.True(Shown("MainMenu(Clone)"));
		Do("click SettingsButton");
		Assert.Equal("MusicOffButton", Sprite("RadarSwitchButton"));
		Assert.Equal("MusicOnButton", Sprite("FacebookShareButton"));
	}

	[Fact]
	public void MatchLengthStepsWithinOneToFiveMinutes()
	{
		Boot();
		Do("click SettingsButton");
		// The default is 2. Four steps up reach the ceiling of 5, and five steps down from 5 stop
		// at 1, with the last step clamped.
		Assert.Equal("2", Label("TimeLabel"));
		Do("click RightArrow", "click RightArrow", "click RightArrow", "click RightArrow");
		Assert.Equal("5", Label("TimeLabel"));
		Assert.Equal(5, ControllerScript.getGamePlayTimeFactor());
		for (int i = 0; i < 5; i++) Do("click LeftArrow");
		Assert.Equal("1", Label("TimeLabel"));
		Assert.Equal(1, ControllerScript.getGamePlayTimeFactor());
	}

	[Fact]
	public void ResetGameDataAfterConfirmingAndClosingTheAlertDropsItsHandler()
	{
		Boot();
		// The first alert is closed without confirming. A later OK on the already-bought alert
		// must not run the reset, so map 3 remains.
		Levels.setHighestUnlockedMap(3);
		Do("click SettingsButton", "click 7_ResetGameData");
		Assert.Equal("This will delete all you game progress. Do you want to continue?", Label("Description"));
		Do("click CloseButton");
		Assert.False(Shown("AlertDialog(Clone)"));
		StoreItemsManagerScript.unlockGoldenShoe();
		Do("click BackButton", "click ShopButton", "click GoldenShoeButton");
		Assert.Equal("You have already purchased Golden Shoe...", Label("Description"));
		Do("click OkButton");
		Assert.Equal(3, Levels.highestUnlockedMap());

		// Confirming the reset sets maps back to 0 and clears the own country.
		Do("click Shop/BackButton", "click SettingsButton", "click 7_ResetGameData", "click OkButton");
		Assert.Equal(0, Levels.highestUnlockedMap());
		Assert.Equal(string.Empty, Levels.selectedOwnCountry);
	}

	[Fact]
	public void LevelDataHoldsThirtyTwoTeamsAndResetClearsTeamProgressAndStars()
	{
		Boot();
		// Continents 0 to 5 together hold 32 distinct teams.
		Assert.Equal(32, Enumerable.Range(0, 6).SelectMany(Levels.teamsForContinent).Distinct().Count());
		Levels.setHighestUnlockedCountryForMap(2, 3);
		// Storing 1 after 2 keeps 2, since stars only rise.
		Levels.setStarsForCountry("GHA", 2);
		Levels.setStarsForCountry("GHA", 1);
		Assert.Equal(2, Levels.getStarsForCountry("GHA"));
		Levels.resetLevelData();
		Assert.Equal(string.Empty, Levels.selectedOwnTeam());
		Assert.Equal(0, Levels.highestUnlockedCountryForMap(2));
		Assert.Equal(0, Levels.getStarsForCountry("GHA"));
	}

	[Fact]
	public void StadiumChoiceIsStoredAndReturnsToTheMainMenu()
	{
		Boot();
		Do("click ChangeStadium", "click StadiumOneButton");
		// The first stadium button is stored as 2 under SELECTED_STADIUM, and choosing returns to
		// the main menu.
		Assert.Equal(2, PlayerPrefs.GetInt("SELECTED_STADIUM", 0));
		Assert.True(Shown("MainMenu(Clone)"));
		Assert.False(Shown("StadiumSelectMenu(Clone)"));
	}
}
