// Stand-in for the Google Analytics plug-in: a client that prints each hit.
using UnityEngine;

public static class GoogleAnalytics
{
	static readonly GoogleAnalyticsClient client = new GoogleAnalyticsClient();

	public static GoogleAnalyticsClient Client { get { return client; } }
}

/// <summary>
/// Hits are only logged here, never sent to Google Analytics.
/// </summary>
public class GoogleAnalyticsClient
{
	public void StartSession()
	{
		Debug.Log("[GoogleAnalytics] Session start");
	}

	public void SendScreenHit(string screenName)
	{
		Debug.Log("[GoogleAnalytics] Screen: " + screenName);
	}

	public void SendEventHit(string category, string action, string label = null, int value = 0)
	{
		Debug.Log("[GoogleAnalytics] Event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
