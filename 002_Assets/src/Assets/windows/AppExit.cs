/*
 * Kills the app process when Escape, Android's back key, is pressed.
 */
using UnityEngine;
using System.Diagnostics;

public class AppExit : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Process.GetCurrentProcess().Kill();
			Application.Quit();
		}
	}
}
