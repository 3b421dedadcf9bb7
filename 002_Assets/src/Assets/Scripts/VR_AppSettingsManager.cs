/*
 * Turns gaze-cursor contact with an app-settings UI element into the matching AppSettingsManager
 * action. OnTriggerEnter picks, from the saved camMode and select_option values, either a dwell
 * timer or touch and Cardboard-magnet polls, each repeating every 0.02 s. It then enlarges the
 * element, sends LockOn to the cursor and tints it. When a poll fires, SelectionWork identifies
 * the element first by its own name and otherwise by its parent's name plus its own, then calls
 * the handler; ColorObject and UncolorObject use the same lookup to find which Image or Text to
 * tint. OnTriggerExit cancels the polls and undoes the enlarging, lock and tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_AppSettingsManager : MonoBehaviour
{
    public AppSettingsManager		appSettingsManager;
    public VRCursorManager			vrCursorManager;
    /// <summary>
    /// Dwell time accumulated since the cursor entered; zeroed on enter, exit and after a dwell
    /// selection.
    /// </summary>
    private float					animationTime;

    /// <summary>
    /// Restore color for UncolorObject; nothing in this class reassigns it, so un-hovering always
    /// sets white.
    /// </summary>
    private Color					originalColor = Color.white;
    private Color					hoveredColor = new Color(0.2f, 0.6666667f, 1.0f);

    //--------------------------------------------------
    private void CursorUpdate()
    {
        // Dwell mode: animationTime grows by Time.deltaTime per call until it reaches
        // vrCursorManager.animationTimeLimit; the repeat is then cancelled, so one hover produces
        // at most one dwell selection.
        if(animationTime >= vrCursorManager.animationTimeLimit)
        {
            animationTime = 0.0f;
            CancelInvoke("CursorUpdate");

            // Here the tint is removed before the action runs, the reverse of the touch and magnet
            // paths below.
            UncolorObject();
            SelectionWork();
        }
        else
        {
            animationTime += Time.deltaTime;
        }
    }

    private void GetTouchDownInvoke()
    {
        // Touch path: polls the shared isTouched flag and clears it after use, so one touch
        // selects once.
        if(vrCursorManager.isTouched == true)
        {
            CancelInvoke("GetTouchDownInvoke");
            vrCursorManager.isTouched = false;

            SelectionWork();
            UncolorObject();
        }
    }

    private void GoogleMagneticUpdate()
    {
        // Magnet path: ResetClick consumes the click; only this poll is cancelled, and the touch
        // poll keeps running until exit.
        if(CardboardMagnetSensor.CheckIfWasClicked())
        {
            CancelInvoke("GoogleMagneticUpdate");
            CardboardMagnetSensor.ResetClick();

            SelectionWork();
            UncolorObject();
        }
    }

    private void SelectionWork()
    {
        // Restores the element's size first; any name not matched below does nothing after this.
        vrCursorManager.MakeUIObj_Original(gameObject);

        // Back and close are matched on their own names before any parent check, so they work
        // wherever they sit in the hierarchy.
        if(gameObject.name.Equals("Button_back"))
        {
            appSettingsManager.OnClickBackButton();
        }
        else if(gameObject.name.Equals("Button_close"))
        {
            appSettingsManager.OnClickCloseButton();
        }
        else if(transform.parent.gameObject.name.Equals("VRCameraPos_Slider"))
        {
            // Grouped controls are identified by the parent's name, which needs a parent:
            // transform.parent is null on a root object, and reading its name would throw. The
            // digit in SliderSubText_n becomes the value, e.g. SliderSubText_2 under
            // VRCameraPos_Slider sets 2; only 0 to 2 are handled here.
            if(gameObject.name.Equals("SliderSubText_0"))
            {
                appSettingsManager.SetSliderValue(0);
            }
            else if(gameObject.name.Equals("SliderSubText_1"))
            {
                appSettingsManager.SetSliderValue(1);
            }
            else if(gameObject.name.Equals("SliderSubText_2"))
            {
                appSettingsManager.SetSliderValue(2);
            }
        }
        else if(transform.parent.gameObject.name.Equals("PushAlert_Buttons"))
        {
            if(gameObject.name.Equals("OnButton"))
            {
                appSettingsManager.OnClickOnButton();
            }
            else if(gameObject.name.Equals("OffButton"))
            {
                appSettingsManager.OnClickOffButton();
            }
        }
        else if(transform.parent.gameObject.name.Equals("CursorTime_Slider"))
        {
            // Same label naming as the camera slider but with five steps, 0 to 4; e.g.
            // SliderSubText_4 calls SetCursorTimeSliderValue(4).
            if(gameObject.name.Equals("SliderSubText_0"))
            {
                appSettingsManager.SetCursorTimeSliderValue(0);
            }
            else if(gameObject.name.Equals("SliderSubText_1"))
            {
                appSettingsManager.SetCursorTimeSliderValue(1);
            }
            else if(gameObject.name.Equals("SliderSubText_2"))
            {
                appSettingsManager.SetCursorTimeSliderValue(2);
            }
            else if(gameObject.name.Equals("SliderSubText_3"))
            {
                appSettingsManager.SetCursorTimeSliderValue(3);
            }
            else if(gameObject.name.Equals("SliderSubText_4"))
            {
                appSettingsManager.SetCursorTimeSliderValue(4);
            }
        }
        else if(transform.parent.gameObject.name.Equals("KeepVRMode_Buttons"))
        {
            if(gameObject.name.Equals("VRButton"))
            {
                appSettingsManager.OnClickVRButton();
            }
            else if(gameObject.name.Equals("NormalButton"))
            {
                appSettingsManager.OnClickNormalButton();
            }
        }
        else if(transform.parent.gameObject.name.Equals("ClickOption_Buttons"))
        {
            if(gameObject.name.Equals("EyeButton"))
            {
                appSettingsManager.OnClickEyeButton();
            }
            else if(gameObject.name.Equals("TouchButton"))
            {
                appSettingsManager.OnClickTouchButton();
            }
        }
        else if(transform.parent.gameObject.name.Equals("Network_Buttons"))
        {
            if(gameObject.name.Equals("WifiButton"))
            {
                appSettingsManager.OnClickWifiButton();
            }
            else if(gameObject.name.Equals("DataButton"))
            {
                appSettingsManager.OnClickDataButton();
            }
        }
        else if(gameObject.name.Equals("LogOut_Button"))
        {
            // LogOut and AppInfo are checked after all parent groups, so they are reached only
            // when the parent's name matches none of the groups above.
            appSettingsManager.OnClickLogOutButton();
        }
        else if(gameObject.name.Equals("AppInfo_Button"))
        {
            appSettingsManager.OnClickAppInfoButton();
        }
    }

    //-------------------------------------------------
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Cursor"))
        {
            // Cleared here so a previous partial dwell never carries over into a new hover.
            animationTime = 0.0f;

            // camMode 1 always selects by touch or magnet; other modes do so only with
            // select_option set, and otherwise select by dwell.
            if(Load.LoadInt("camMode").Equals(1))
            {
                InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
                InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
            }
            else
            {
                if(Load.LoadBool("select_option"))
                {
                    InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
                    InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
                }
                else
                {
                    InvokeRepeating("CursorUpdate", 0.0f, 0.02f);
                }
            }

            vrCursorManager.MakeUIObj_Larger(gameObject);
            // Passes the saved cursorTime setting to the front cursor along with LockOn.
            vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
            ColorObject();
        }
    }

    //-------------------------------------------------
    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Cursor"))
        {
            animationTime = 0.0f;

            // Cancels according to the settings as they are now, so the polls started on entry are
            // stopped only if the settings stayed unchanged meanwhile.
            if(Load.LoadInt("camMode").Equals(1))
            {
                CancelInvoke("GetTouchDownInvoke");
                CancelInvoke("GoogleMagneticUpdate");
            }
            else
            {
                if(Load.LoadBool("select_option"))
                {
                    CancelInvoke("GetTouchDownInvoke");
                    CancelInvoke("GoogleMagneticUpdate");
                }
                else
                {
                    CancelInvoke("CursorUpdate");
                }
            }

            vrCursorManager.MakeUIObj_Original(gameObject);
            vrCursorManager.cursorFront.SendMessage("LockOff");
            UncolorObject();
        }
    }

    //--------------------------------------------------
    void ColorObject()
    {
        string objName = gameObject.name;
        // Back and close tint their own Image; slider labels tint their own Text; buttons in a
        // group tint a child Text named after the button, e.g. OnButton uses OnText.
        if(objName.Equals("Button_back") || objName.Equals("Button_close"))
        {
            gameObject.GetComponent<Image>().color = hoveredColor;
        }
        else if(transform.parent.gameObject.name.Equals("VRCameraPos_Slider"))
        {
            gameObject.GetComponent<Text>().color = hoveredColor;
        }
        else if(transform.parent.gameObject.name.Equals("PushAlert_Buttons"))
        {
            if(objName.Equals("OnButton"))
            {
                // FindChild looks up the child by name; if it is missing, the null result makes
                // the GetComponent call throw.
                transform.FindChild("OnText").GetComponent<Text>().color = hoveredColor;
            }
            else if(objName.Equals("OffButton"))
            {
                transform.FindChild("OffText").GetComponent<Text>().color = hoveredColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("CursorTime_Slider"))
        {
            gameObject.GetComponent<Text>().color = hoveredColor;
        }
        else if(transform.parent.gameObject.name.Equals("KeepVRMode_Buttons"))
        {
            if(objName.Equals("VRButton"))
            {
                transform.FindChild("VRText").GetComponent<Text>().color = hoveredColor;
            }
            else if(objName.Equals("NormalButton"))
            {
                transform.FindChild("NormalText").GetComponent<Text>().color = hoveredColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("ClickOption_Buttons"))
        {
            if(objName.Equals("EyeButton"))
            {
                transform.FindChild("EyeText").GetComponent<Text>().color = hoveredColor;
            }
            else if(objName.Equals("TouchButton"))
            {
                transform.FindChild("TouchText").GetComponent<Text>().color = hoveredColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("Network_Buttons"))
        {
            if(objName.Equals("WifiButton"))
            {
                transform.FindChild("WifiText").GetComponent<Text>().color = hoveredColor;
            }
            else if(objName.Equals("DataButton"))
            {
                transform.FindChild("DataText").GetComponent<Text>().color = hoveredColor;
            }
        }
        else if(objName.Equals("LogOut_Button"))
        {
            // Standalone buttons use their own name plus Text, as LogOut_ButtonText.
            transform.FindChild("LogOut_ButtonText").GetComponent<Text>().color = hoveredColor;
        }
        else if(objName.Equals("AppInfo_Button"))
        {
            transform.FindChild("AppInfo_ButtonText").GetComponent<Text>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string objName = gameObject.name;
        // Mirrors ColorObject branch for branch, so a new control needs matching entries here, in
        // ColorObject and in SelectionWork.
        if(objName.Equals("Button_back") || objName.Equals("Button_close"))
        {
            gameObject.GetComponent<Image>().color = originalColor;
        }
        else if(transform.parent.gameObject.name.Equals("VRCameraPos_Slider"))
        {
            gameObject.GetComponent<Text>().color = originalColor;
        }
        else if(transform.parent.gameObject.name.Equals("PushAlert_Buttons"))
        {
            if(objName.Equals("OnButton"))
            {
                transform.FindChild("OnText").GetComponent<Text>().color = originalColor;
            }
            else if(objName.Equals("OffButton"))
            {
                transform.FindChild("OffText").GetComponent<Text>().color = originalColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("CursorTime_Slider"))
        {
            gameObject.GetComponent<Text>().color = originalColor;
        }
        else if(transform.parent.gameObject.name.Equals("KeepVRMode_Buttons"))
        {
            if(objName.Equals("VRButton"))
            {
                transform.FindChild("VRText").GetComponent<Text>().color = originalColor;
            }
            else if(objName.Equals("NormalButton"))
            {
                transform.FindChild("NormalText").GetComponent<Text>().color = originalColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("ClickOption_Buttons"))
        {
            if(objName.Equals("EyeButton"))
            {
                transform.FindChild("EyeText").GetComponent<Text>().color = originalColor;
            }
            else if(objName.Equals("TouchButton"))
            {
                transform.FindChild("TouchText").GetComponent<Text>().color = originalColor;
            }
        }
        else if(transform.parent.gameObject.name.Equals("Network_Buttons"))
        {
            if(objName.Equals("WifiButton"))
            {
                transform.FindChild("WifiText").GetComponent<Text>().color = originalColor;
            }
            else if(objName.Equals("DataButton"))
            {
                transform.FindChild("DataText").GetComponent<Text>().color = originalColor;
            }
        }
        else if(objName.Equals("LogOut_Button"))
        {
            transform.FindChild("LogOut_ButtonText").GetComponent<Text>().color = originalColor;
        }
        else if(objName.Equals("AppInfo_Button"))
        {
            transform.FindChild("AppInfo_ButtonText").GetComponent<Text>().color = originalColor;
        }
    }
}
