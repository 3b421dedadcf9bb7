/*
 * Logs a screen view named by the inspector-set Scene_Name on Start, once by string and once
 * through an AppViewHitBuilder.
 */
using UnityEngine;

public class GA_introtutorial : MonoBehaviour 
{
    GoogleAnalyticsV3 googleAnalytics;
    public string Scene_Name;

	void Start ()
    {
        googleAnalytics = gameObject.GetComponent<GoogleAnalyticsV3>();
        googleAnalytics.LogScreen(Scene_Name);
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(Scene_Name));
    }
}
