// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3, AppViewHitBuilder): a service that is not reached from
// here. It prints each hit it is given.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	void Hit(string hit) { Debug.Log("GoogleAnalytics " + hit); }
	public void LogScreen(string title) { Hit("screen " + title); }
	public void LogScreen(AppViewHitBuilder builder) { Hit("screen " + builder.screenName); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Hit("event " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value); }
}

public class AppViewHitBuilder
{
	internal string screenName;
	public AppViewHitBuilder SetScreenName(string screenName) { this.screenName = screenName; return this; }
}
