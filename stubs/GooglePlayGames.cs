// Stand-in for the Google Play Games plug-in: there is no account here, so every sign-in answers
// false; leaderboard and score requests print what they ask.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void Authenticate(Action<bool> callback, bool silent)
		{
			Console.WriteLine("[play games] " + (silent ? "silent" : "interactive") + " sign-in: no account");
			callback(false);
		}

		public void ShowLeaderboardUI() { Console.WriteLine("[play games] leaderboards"); }
		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("[play games] leaderboard " + leaderboardId); }

		public void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			Console.WriteLine("[play games] score " + score + " to " + leaderboardId);
			if (callback != null) callback(false);
		}
	}
}
