// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3, AppViewHitBuilder): a service that is not reached from
// here. It keeps the hits it is given (GoogleAnalyticsV3.hits) and prints each.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static readonly List<string> hits = new List<string>();

	void Hit(string hit) { hits.Add(hit); Debug.Log("GoogleAnalytics " + hit); }
	public void LogScreen(string title) { Hit("screen " + title); }
	public void LogScreen(AppViewHitBuilder builder) { Hit("screen " + builder.screenName); }
	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value) { Hit("event " + eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value); }
}

public class AppViewHitBuilder
{
	internal string screenName;
	public AppViewHitBuilder SetScreenName(string screenName) { this.screenName = screenName; return this; }
}
