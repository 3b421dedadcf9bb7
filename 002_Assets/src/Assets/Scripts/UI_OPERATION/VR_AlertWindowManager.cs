/*
 * Makes an alert window's confirm and cancel buttons selectable by a VR gaze cursor. On entry it
 * starts touch and magnet polls or a dwell timer, locks the cursor and highlights the button; the
 * first poll to fire runs SelectionWork. Unlike the other VR handlers here, it never resizes the
 * button on enter or exit. Confirm always runs the Button's own onClick listeners, while cancel
 * does so only in Intro-Scene and otherwise calls AlertWindowManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VR_AlertWindowManager : MonoBehaviour {

    private float animationTime;
    public AlertWindowManager alertWindowManager;
    public VRCursorManager vrCursorManager;
    /// <summary>
    /// Both buttons rest in this fixed blue, so no colour needs to be saved on hover.
    /// </summary>
    Color originalColor = new Color(0.11372549f, 0.38431373f, 0.60784316f, 1);
    Color hoveredColor = new Color(0.2f, 0.6666667f, 1);

    void CursorUpdate()
    {
        // Dwell selection: after accumulated frame time reaches the limit, the timer resets, the
        // repeat stops, the colour is restored and the button acts.
        if (this.animationTime >= vrCursorManager.animationTimeLimit)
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
        if (vrCursorManager.isTouched == true)
        {
            CancelInvoke("GetTouchDownInvoke");
            // Clearing the shared flag keeps one touch from triggering a second selection.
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
        // Confirm raises the Button's onClick event, so whatever listeners are wired to it in the
        // scene run, just as with a normal click.
        if (this.gameObject.name.Equals("Button_confirm"))
        {
            this.gameObject.GetComponent<Button>().onClick.Invoke();
        }
        else if (this.gameObject.name.Equals("Button_cancel"))
        {
            // In Intro-Scene cancel also fires its wired onClick listeners; in any other scene it
            // goes through AlertWindowManager.OnClickCancelButton.
            if (SceneManager.GetActiveScene().name.Equals("Intro-Scene"))
            {
                this.GetComponent<Button>().onClick.Invoke();
            }
            else
            {
                alertWindowManager.OnClickCancelButton();
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            animationTime = 0;

            // camMode 1 or select_option turn on click-style selection; otherwise holding the gaze
            // selects.
            if (Load.LoadInt("camMode").Equals(1))
            {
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

            // The cursor is locked for the saved cursorTime; exit sends LockOff.
            vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));

            ColorObject();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            // Resetting the timer on exit makes the next entry start its dwell from 0.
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

            vrCursorManager.cursorFront.SendMessage("LockOff");

            UncolorObject();
        }
    }

    void ColorObject()
    {
        string name = this.gameObject.name;
        if (name.Equals("Button_confirm") || name.Equals("Button_cancel"))
        {
            GetComponent<Image>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string name = this.gameObject.name;
        if (name.Equals("Button_confirm") || name.Equals("Button_cancel"))
        {
            // Both names restore the same fixed originalColor.
            GetComponent<Image>().color = originalColor;
        }
    }
}
