// Stand-in for the Google Analytics plug-in: a logged screen prints its name.
using System;

public class GoogleAnalytics
{
	public static GoogleAnalytics instance { get; } = new GoogleAnalytics();

	public void LogScreen(string title) { Console.WriteLine("[analytics] " + title); }
}
