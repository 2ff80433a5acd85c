// Stand-in for the Android native plug-in's Play services connection: there is no account here,
// so the connection stays disconnected; a submitted score prints.
using System;

public enum GPConnectionState { STATE_UNCONFIGURED, STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }

public static class GooglePlayConnection
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;
}

public abstract class SA_Singleton<T> where T : new()
{
	public static T instance { get; } = new T();
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public void submitScore(string leaderboardId, int score) { Console.WriteLine("[play services] score " + score + " to " + leaderboardId); }
}
