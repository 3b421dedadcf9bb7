// Stand-in for the OneSignal Unity SDK 2.x (push notifications): a service that is not reached from here. It keeps
// the tags the app sets (OneSignal.tags) and prints each call.
using System.Collections.Generic;
using UnityEngine;

public static class OneSignal
{
	public static readonly Dictionary<string, string> tags = new Dictionary<string, string>();

	public static void SendTag(string key, string value) { tags[key] = value; Debug.Log("OneSignal.SendTag " + key + "=" + value); }
	public static void DeleteTags(IList<string> keys)
	{
		foreach (string key in keys) tags.Remove(key);
		Debug.Log("OneSignal.DeleteTags " + string.Join(",", keys));
	}
}

public class OSNotificationOpenedResult { }
