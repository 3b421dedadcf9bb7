using UnityEngine;

public class PushMessageManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Receives the result of an opened OneSignal notification; the body is empty.
	/// </summary>
	private static void HandleNotificationOpened(OSNotificationOpenedResult result) {
	}
}
