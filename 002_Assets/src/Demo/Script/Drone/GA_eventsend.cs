/*
 * One second after Start, logs a fixed screen name and an event (category GData.whereAreYou,
 * action GData.VRVName, value 1) through this object's GoogleAnalyticsV3 component.
 */
using UnityEngine;
using System.Collections;

public class GA_eventsend : MonoBehaviour
{
    GoogleAnalyticsV3 googleAnalytics;

    void Start ()
    {
        StartCoroutine("countTime", 1);
    }

    IEnumerator countTime(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        string Event_Action = GData.VRVName;
        string Scene_Name = "플레이어";
        string Event_Category = GData.whereAreYou;

        // The screen is logged twice, once by name and once through a hit builder.
        googleAnalytics = gameObject.GetComponent<GoogleAnalyticsV3>();
        googleAnalytics.LogScreen(Scene_Name);
        googleAnalytics.LogScreen(new AppViewHitBuilder().SetScreenName(Scene_Name));
        googleAnalytics.LogEvent(Event_Category, Event_Action, Scene_Name, 1);
    }
}
