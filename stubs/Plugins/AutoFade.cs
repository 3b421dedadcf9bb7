// Stand-in for AutoFade (the Unify-wiki script: a fade to a colour, the scene load, a fade back). Nothing is drawn:
// a MonoBehaviour on a new DontDestroyOnLoad object waits the fade-out, loads the level, waits the fade-in, then goes.
using System.Collections;
using UnityEngine;

public class AutoFade : MonoBehaviour
{
	static AutoFade fading;
	public string levelName;

	public static void LoadLevel(string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if (fading != null) return;   // as the script: no second fade while one runs
		fading = new GameObject("AutoFade").AddComponent<AutoFade>();
		DontDestroyOnLoad(fading.gameObject);
		fading.levelName = aLevelName;
		fading.StartCoroutine(fading.Fade(aFadeOutTime, aFadeInTime));
	}

	IEnumerator Fade(float fadeOut, float fadeIn)
	{
		yield return new WaitForSeconds(fadeOut);
		Application.LoadLevel(levelName);
		yield return new WaitForSeconds(fadeIn);
		Destroy(gameObject);
	}
}
