/*
 * Shows a short toast-style alert that fades out, choosing which of several preset panel/text
 * pairs to use from the active scene, the stored "isGearVR" flag and, in Home-Scene, the current
 * display mode. ShowAlertMessage picks the target objects, fills in the text and starts three
 * repeating invokes: one forces centred alignment, one resizes the background to fit the text, and
 * one starts the fade after the given duration. While the alert is visible, the gaze cursor's
 * CapsuleCollider is switched off in Start-Scene (Gear VR only), Home-Scene (VR mode only) and
 * cinema. The fade invoke switches it back on under the same conditions once the alert has faded
 * out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AlertMessageCtrl : MonoBehaviour
{
    /// <summary>
    /// The pair actually shown. SetAlertMessageObj reassigns it on every ShowAlertMessage call, so
    /// the serialized values matter only when no scene or mode branch matches.
    /// </summary>
    [SerializeField]
    private GameObject alertMessage_prv;
    [SerializeField]
    private GameObject alertMessageText_prv;

    public GameObject alertMessage_Nat;
    public GameObject alertMessageText_Nat;

    private GameObject alertMessage_VR;
    private GameObject alertMessageText_VR;

    public GameObject alertMessage_gearVR;
    public GameObject alertMessageText_gearVR;

    public GameObject alertMessage_fibrum;
    public GameObject alertMessageText_fibrum;

    //for Gear VR
    GameObject cursor;
    /// <summary>
    /// The shared cursor field points at one of these two for the current show or hide. The disable
    /// and re-enable branches pick it the same way, so they act on the same object.
    /// </summary>
    public GameObject cursor_gearVR;
    public GameObject cursor_fibrum;

    public ModeChange modeChange;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Selects the alert pair. Start-Scene uses the Gear VR pair or the native pair. Home-Scene
    /// uses the Gear VR pair, or for Android the fibrum pair in "VR" state and the native pair in
    /// "Nat" state. Viewer-Scene and cinema use the Gear VR pair or the fibrum pair. In any other
    /// scene, or another curState, the previous selection is left unchanged.
    /// </summary>
    void SetAlertMessageObj()
    {
        Scene curScene = SceneManager.GetActiveScene();

        if (curScene.name.Equals("Start-Scene")) //Start-Scene
        {
            if (Load.LoadBool("isGearVR")) //for Gear VR
            {
                alertMessage_prv = alertMessage_gearVR;
                alertMessageText_prv = alertMessageText_gearVR;
            }
            else //for Android
            {
                alertMessage_prv = alertMessage_Nat;
                alertMessageText_prv = alertMessageText_Nat;
            }
        }
        else if (curScene.name.Equals("Home-Scene")) //Home-Scene
        {
            if (Load.LoadBool("isGearVR")) //for Gear VR
            {
                alertMessage_prv = alertMessage_gearVR;
                alertMessageText_prv = alertMessageText_gearVR;
            }
            else //for Android
            {
                if (modeChange.curState.Equals("VR"))
                {
                    Debug.Log("modeChange cur state: " + modeChange.curState);
                    alertMessage_prv = alertMessage_fibrum;
                    alertMessageText_prv = alertMessageText_fibrum;
                }
                else if (modeChange.curState.Equals("Nat"))
                {
                    alertMessage_prv = alertMessage_Nat;
                    alertMessageText_prv = alertMessageText_Nat;
                }
            }
        }
        else if (curScene.name.Equals("Viewer-Scene") || curScene.name.Equals("cinema"))
        {
            if (Load.LoadBool("isGearVR")) //for Gear VR
            {
                alertMessage_prv = alertMessage_gearVR;
                alertMessageText_prv = alertMessageText_gearVR;
            }
            else //for Android
            {
                alertMessage_prv = alertMessage_fibrum;
                alertMessageText_prv = alertMessageText_fibrum;
            }
        }
    }

    /// <summary>
    /// duration is the delay in seconds before fading starts, and fadeSpeed is the interval between
    /// fade steps. SetAlertMessageObj must run first because every later line works on the selected
    /// _prv objects.
    /// </summary>
    public void ShowAlertMessage(string message, float duration, float fadeSpeed)
    {
        SetAlertMessageObj();
        soundCtrl.NotificationPlay();
        Text alertMessageText = alertMessageText_prv.GetComponent<Text>();
        alertMessageText.alignment = TextAnchor.MiddleCenter;
        // Alignment is set once directly and then again through a repeating invoke. That invoke
        // cancels itself on its first run, once the value reads back as MiddleCenter.
        InvokeRepeating("SetAlignmentCenterInvRpt", 0f, 0.001f);
        alertMessageText.text = message;
        RectTransform _alertMessageTextRect = alertMessage_prv.GetComponent<RectTransform>();
        // The resize runs repeatedly because the text's preferred size is read back after the new
        // text is assigned, and it stops itself once the size no longer changes.
        InvokeRepeating("SetImageRectSizeInvRpt", 0f, 0.001f);

        // Only these scenes and modes disable a cursor collider. Viewer-Scene and Home-Scene in
        // non-VR mode leave the cursor untouched, and ShowAlertMessageInvRpt mirrors the same
        // conditions when re-enabling it.
        if (SceneManager.GetActiveScene().name.Equals("Start-Scene"))
        {
            if (Load.LoadBool("isGearVR")) //for Gear VR
            {
                cursor = cursor_gearVR;
                cursor.GetComponent<CapsuleCollider>().enabled = false;
            }
        }
        else if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            if (modeChange.curState.Equals("VR"))
            {
                if (Load.LoadBool("isGearVR")) //for Gear VR
                {
                    cursor = cursor_gearVR;
                }
                else { //for Android
                    cursor = cursor_fibrum;
                }
                cursor.GetComponent<CapsuleCollider>().enabled = false;
            }
        }
        else if(SceneManager.GetActiveScene().name.Equals("cinema"))
        {
            if (Load.LoadBool("isGearVR")) //for Gear VR
            {
                cursor = cursor_gearVR;
            }
            else { //for Android
                cursor = cursor_fibrum;
            }
            cursor.GetComponent<CapsuleCollider>().enabled = false;
        }

        // Alpha is reset to 1 so that an alert shown after an earlier fade starts fully visible.
        alertMessage_prv.SetActive(true);
        alertMessage_prv.GetComponent<CanvasGroup>().alpha = 1F;
        // For example, with duration 4 and fadeSpeed 0.01 the first fade step happens after 4 s,
        // and the steps then follow every 0.01 s.
        InvokeRepeating("ShowAlertMessageInvRpt", duration, fadeSpeed);
    }

    /// <summary>
    /// Re-applies centred alignment and cancels its own repeat as soon as the alignment reads back
    /// as MiddleCenter, which is normally on the first call.
    /// </summary>
    void SetAlignmentCenterInvRpt()
    {
        alertMessageText_prv.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        if (alertMessageText_prv.GetComponent<Text>().alignment.Equals(TextAnchor.MiddleCenter))
        {
            CancelInvoke("SetAlignmentCenterInvRpt");
        }
    }

    /// <summary>
    /// Each tick lowers the alpha by 0.08. CanvasGroup clamps alpha at 0, so 12 ticks leave about
    /// 0.04 and the 13th lands exactly on 0, which ends the fade. The alert is then hidden and the
    /// cursor collider is restored.
    /// </summary>
    void ShowAlertMessageInvRpt()
    {
        alertMessage_prv.GetComponent<CanvasGroup>().alpha -= 0.08f;
        if (alertMessage_prv.GetComponent<CanvasGroup>().alpha.Equals(0f))
        {
            CancelInvoke("ShowAlertMessageInvRpt");
            alertMessage_prv.SetActive(false);

            // These branches match those in ShowAlertMessage, so each collider that was disabled
            // for the alert is re-enabled here.
            if (SceneManager.GetActiveScene().name.Equals("Start-Scene"))
            {
                if (Load.LoadBool("isGearVR")) //for Gear VR
                {
                    cursor = cursor_gearVR;
                    cursor.GetComponent<CapsuleCollider>().enabled = true;
                }
            }
            else if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
            {
                if (modeChange.curState.Equals("VR"))
                {
                    if (Load.LoadBool("isGearVR")) //for Gear VR
                    {
                        cursor = cursor_gearVR;
                    }
                    else { //for Android
                        cursor = cursor_fibrum;
                    }
                    cursor.GetComponent<CapsuleCollider>().enabled = true;
                }
            }
            else if(SceneManager.GetActiveScene().name.Equals("cinema"))
            {
                if (Load.LoadBool("isGearVR")) //for Gear VR
                {
                    cursor = cursor_gearVR;
                }
                else { //for Android
                    cursor = cursor_fibrum;
                }
                cursor.GetComponent<CapsuleCollider>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Sizes the background to the text's preferred size plus 10 on each axis. For example, a
    /// preferred size of 200×40 gives 210×50. The comparison runs before the assignment, so the
    /// invoke cancels on the call after the size stops changing.
    /// </summary>
    void SetImageRectSizeInvRpt()
    {
        float _alertMessageTextPreferredWidth = alertMessageText_prv.GetComponent<Text>().preferredWidth;
        float _alertMessageTextPreferredHeight = alertMessageText_prv.GetComponent<Text>().preferredHeight;

        if (alertMessage_prv.GetComponent<RectTransform>().sizeDelta.Equals(new Vector2
                                                (_alertMessageTextPreferredWidth + 10, _alertMessageTextPreferredHeight + 10)))
        {
            CancelInvoke("SetImageRectSizeInvRpt");
        }
        alertMessage_prv.GetComponent<RectTransform>().sizeDelta = new Vector2(_alertMessageTextPreferredWidth + 10, _alertMessageTextPreferredHeight + 10);
    }
}
