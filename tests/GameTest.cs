using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the host, with its own PlayerPrefs file, and reads
/// what it prints.
/// </summary>
public abstract class GameTest
{
	private readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		Console.SetOut(output);
		EngineLoop.Reset();
		typeof(AlertDialogManager).GetField("AlertDialogConfirmButtonClicked", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		AdConstants.isfirstTime = true;
		ControllerScript.isTorunament = false;
		ControllerScript.team1 = ControllerScript.team2 = ControllerScript.winningTeam = string.Empty;
		ControllerScript.sprintEnabled = ControllerScript.playerPassEnabled = ControllerScript.playerKickEnabled = false;
		ControllerScript.playerGoldenShoeEnabled = ControllerScript.playerForceSnatchEnabled = false;
		MenuManager.state = MenuManager.MenuState.MAIN_MENU;
		MatchTitleMenuListener.type = MatchTitleMenuListener.MatchType.PLAY_LEVELS;
		StoreItemsManagerScript.perfectSnatchAvailableCount = 0;
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
	}

	protected static LevelSelectionManager Levels { get { return LevelSelectionManager.instance; } }

	/// <summary>Starts the host, with an own team already chosen unless it is empty.</summary>
	protected string Boot(string ownTeam = "ENG", string settingsAddress = null)
	{
		PlayerPrefs.SetString("SELECTED_OWN_TEAM", ownTeam);
		Host.Boot(settingsAddress);
		return Output();
	}

	/// <summary>Runs host commands and gives what they printed.</summary>
	protected string Do(params string[] commands)
	{
		foreach (string command in commands) Host.Execute(command);
		return Output();
	}

	protected string Output()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		Assert.DoesNotContain("[exception]", text);
		return text;
	}

	protected static int Count(string rootName) { return System.Linq.Enumerable.Count(EngineLoop.Roots(), r => r.name == rootName); }
	protected static GameObject Find(string path) { return Host.Find(path); }
	protected static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }
	protected static string Label(string path) { return Get<UILabel>(path).text; }
	protected static string Sprite(string path) { return Get<UISprite>(path).spriteName; }
	protected static string Button(string path) { return Get<UIButton>(path).normalSprite; }
	protected static bool Shown(string path) { return Host.Find(path) != null; }
	protected static InGameState_Script Match { get { return Camera.main.GetComponent<InGameState_Script>(); } }

	/// <summary>A level match on map 0 against USA, started from the main menu.</summary>
	protected void StartLevelMatch()
	{
		Do("click PlayLevelsButton", "click Map0", "click USA", "click StartButton", "wait 0.1");
	}

	/// <summary>Plays on to full time with this score, past the summary's 2.5 s.</summary>
	protected string PlayToFullTime(int local, int visiting)
	{
		Do("wait 61", "wait 3", "click ContinueButton");
		Match.score_local = local;
		Match.score_visiting = visiting;
		return Do("wait 61", "wait 3");
	}
}
