// Stand-in for the Flurry analytics plug-in for Android, a service that is not here: each call is
// written to the log.
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool enableTestAds, bool enableErrorLogging)
	{
		Debug.Log("Flurry: session started");
	}

	public static void logEvent(string eventId)
	{
		Debug.Log("Flurry: event " + eventId);
	}

	public static void onEndSession()
	{
		Debug.Log("Flurry: session ended");
	}
}
