/*
 * Start-up tests: Boot runs the host with the bundled ad settings or with a settings address,
 * either a file path or an http URL. The tests then check AdConstants, the tagged objects and the
 * printed ad, billing and quit lines, and a load that fails must leave the bundled values in
 * place.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootWithBundledSettingsOpensMainMenuWithBecomeActiveAdsThenMainMenuAds()
	{
		string boot = Boot();
		Assert.Equal("2", AdConstants.fOnMainMenuInterstital);
		Assert.Equal("2", AdConstants.fOnGameoverVideo);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("GooglePlayServices"));
		Assert.True(Shown("MainMenu(Clone)/PlayLevelsButton"));
		Assert.Contains("[ads] banner shown at bottom", boot);
		Assert.DoesNotContain("[ads] interstitial shown", boot);
		// Going to settings and back to the main menu, then waiting 0.1 s, shows the main menu
		// interstitial that booting did not show.
		string again = Do("click SettingsButton", "click BackButton", "wait 0.1");
		Assert.Contains("[ads] banner shown at bottom", again);
		Assert.Contains("[ads] interstitial shown", again);
	}

	[Fact]
	public void RemoteSettingsFromAFileOrALocalServerAreUsed()
	{
		// Every bundled priority of 2 becomes 3, so a 3 can only have come from this file.
		string settings = File.ReadAllText("Resources/AdsPriority.xml").Replace("<string>2</string>", "<string>3</string>");
		string file = Path.GetTempFileName();
		File.WriteAllText(file, settings);
		Boot("ENG", file);
		Do("wait 2");
		Assert.Equal("3", AdConstants.fOnMainMenuInterstital);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI"));

		var server = new System.Net.HttpListener();
		int port = new System.Random().Next(20000, 40000);
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// The listener answers one request, serving the file's settings with each 3 raised to 4,
		// on a port from 20000 to 39999.
		server.GetContextAsync().ContinueWith(t =>
		{
			byte[] body = System.Text.Encoding.UTF8.GetBytes(settings.Replace("<string>3</string>", "<string>4</string>"));
			t.Result.Response.OutputStream.Write(body, 0, body.Length);
			t.Result.Response.Close();
		});
		EngineLoop.Reset();
		Boot("ENG", "http://127.0.0.1:" + port + "/AdsPriority.xml");
		Do("wait 2");
		Assert.Equal("4", AdConstants.fOnMainMenuInterstital);
		server.Stop();
	}

	[Fact]
	public void UnreachableOrSilentSettingsAddressFallsBackToBundledFile()
	{
		Boot("ENG", "http://127.0.0.1:9/AdsPriority.xml");
		Do("wait 2");
		Assert.Equal("2", AdConstants.fOnMainMenuInterstital);

		// This listener takes connections but never answers: 4 s after boot the UI is still
		// missing, and 2 s later the bundled value is in use.
		var silent = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		silent.Start();
		AdConstants.fOnMainMenuInterstital = string.Empty;
		EngineLoop.Reset();
		Boot("ENG", "http://127.0.0.1:" + ((System.Net.IPEndPoint)silent.LocalEndpoint).Port + "/AdsPriority.xml");
		Do("wait 4");
		Assert.Null(GameObject.FindGameObjectWithTag("UI"));
		Do("wait 2");
		Assert.Equal("2", AdConstants.fOnMainMenuInterstital);
		silent.Stop();

		string errorPage = Path.GetTempFileName();
		File.WriteAllText(errorPage, "<html>error");
		AdConstants.fOnMainMenuInterstital = string.Empty;
		EngineLoop.Reset();
		Boot("ENG", errorPage);
		Do("wait 2");
		Assert.Equal("2", AdConstants.fOnMainMenuInterstital);
		Assert.NotNull(GameObject.FindGameObjectWithTag("UI"));
	}

	[Fact]
	public void BackKeyOnMainMenuQuits()
	{
		Boot();
		Assert.Contains("[app] quit", Do("key Escape"));
		Assert.True(EngineLoop.quitRequested);
	}

	[Fact]
	public void BillingIsInitialisedOnceAcrossScenes()
	{
		// Billing must print its init line exactly once across the main menu, a match and the way
		// back.
		string text = Boot() + Do("click QuickPlayButton", "click StartButton", "wait 0.1", "key Escape", "click QuitButton", "wait 0.1");
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, @"\[billing\] init"));
	}
}
