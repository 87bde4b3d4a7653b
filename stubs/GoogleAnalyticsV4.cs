// Stand-in for the Google Analytics plug-in: it sends nothing, it logs the screen and keeps it.
using UnityEngine;

public class GoogleAnalyticsV4 {
	static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4 ();

	public string lastScreen;

	public static GoogleAnalyticsV4 getInstance () { return instance; }

	public void LogScreen (string title)
	{
		Debug.Log ("GoogleAnalyticsV4--> LogScreen " + title);
		lastScreen = title;
	}
}
