/*
 * Makes the ad's close button and its not-today toggle selectable by a VR gaze cursor and forwards
 * the choice to AdManager. When the Cursor-tagged collider enters, OnTriggerEnter starts 0.02 s
 * polls. These are touch and magnet-click checks when camMode is 1 or select_option is set, and a
 * dwell timer otherwise. Whichever poll fires calls SelectionWork, which restores the object's
 * size and dispatches by GameObject name. OnTriggerExit cancels the polls, restores size and
 * colour and unlocks the cursor, so enter and exit must read the same saved settings or a poll
 * started on enter is never cancelled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VR_AdManager : MonoBehaviour {

    private float animationTime;
    public AdManager adManager;
    public VRCursorManager vrCursorManager;
    Color originalColor = Color.white;
    Color hoveredColor = new Color(0.2f, 0.6666667f, 1);

    /// <summary>
    /// Dwell selection: animationTime grows by Time.deltaTime on each tick until it reaches
    /// vrCursorManager.animationTimeLimit. With a limit of 1 and 0.02 s frames that takes about 50
    /// ticks, after which the timer resets to 0 and this repeat cancels itself.
    /// </summary>
    void CursorUpdate()
    {
        if(this.animationTime >= vrCursorManager.animationTimeLimit)
        {
            this.animationTime = 0;
            CancelInvoke("CursorUpdate");

            UncolorObject();

            SelectionWork();
        }
        else
        {
            this.animationTime += Time.deltaTime;
        }
    }

    void GetTouchDownInvoke()
    {
        // Only this poll is cancelled here, and the magnet poll keeps running until OnTriggerExit.
        // Clearing the shared isTouched flag keeps one touch from selecting twice.
        if(vrCursorManager.isTouched == true)
        {
            CancelInvoke("GetTouchDownInvoke");
            vrCursorManager.isTouched = false;

            SelectionWork();

            UncolorObject();
        }
    }

    void GoogleMagneticUpdate()
    {
        if (CardboardMagnetSensor.CheckIfWasClicked())
        {
            CancelInvoke("GoogleMagneticUpdate");
            CardboardMagnetSensor.ResetClick();

            SelectionWork();

            UncolorObject();
        }
    }

    void SelectionWork()
    {
        vrCursorManager.MakeUIObj_Original(this.gameObject);

        if (this.gameObject.name.Equals("Button_close"))
        {
            adManager.OnClickCloseButton();
        }
        else if (this.gameObject.name.Contains("Toggle_notToday"))
        {
            adManager.OnClickNotTodayToggle();
        }
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            animationTime = 0;

            if (Load.LoadInt("camMode").Equals(1))
            {
                // The method names are strings, so renaming a poll method would silently stop
                // selection.
                InvokeRepeating("GetTouchDownInvoke", 0f, 0.02f);
                InvokeRepeating("GoogleMagneticUpdate", 0f, 0.02f);
            }
            else
            {
                if (Load.LoadBool("select_option"))
                {
                    InvokeRepeating("GetTouchDownInvoke", 0f, 0.02f);
                    InvokeRepeating("GoogleMagneticUpdate", 0f, 0.02f);
                }
                else
                {
                    InvokeRepeating("CursorUpdate", 0f, 0.02f);
                }
            }

            vrCursorManager.MakeUIObj_Larger(this.gameObject);

            // SendMessage calls the LockOn method on cursorFront by name, passing the saved
            // cursorTime setting.
            vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));

            ColorObject();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            animationTime = 0;

            if (Load.LoadInt("camMode").Equals(1))
            {
                CancelInvoke("GetTouchDownInvoke");
                CancelInvoke("GoogleMagneticUpdate");
            }
            else
            {
                if (Load.LoadBool("select_option"))
                {
                    CancelInvoke("GetTouchDownInvoke");
                    CancelInvoke("GoogleMagneticUpdate");
                }
                else
                {
                    CancelInvoke("CursorUpdate");
                }
            }
            
            vrCursorManager.MakeUIObj_Original(this.gameObject);

            // Exit undoes everything enter set up: cursor lock, enlarged size and hover colour.
            vrCursorManager.cursorFront.SendMessage("LockOff");

            UncolorObject();
        }
    }

    void ColorObject()
    {
        string name = this.gameObject.name;
        
        if (name.Equals("Button_close"))
        {
            GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Contains("Toggle_notToday"))
        {
            GetComponent<Image>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string name = this.gameObject.name;
        
        if (name.Equals("Button_close"))
        {
            GetComponent<Image>().color = originalColor;
        }
        else if (name.Contains("Toggle_notToday"))
        {
            GetComponent<Image>().color = originalColor;
        }
    }
}
