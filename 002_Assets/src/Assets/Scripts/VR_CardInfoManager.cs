/*
 * Connects gaze-cursor contact with the card-entry form's back button, input fields and confirm
 * button to CardInfoManager. On entry it chooses dwell timing or touch and Cardboard-magnet
 * polling from the saved camMode and select_option, each repeating every 0.02 s, and sends LockOn
 * to the cursor. Unlike the sibling handlers, it does not enlarge or tint the element on entry. A
 * fired poll runs SelectionWork, which maps the object's name to a handler, plus UncolorObject.
 * OnTriggerExit cancels the polls, restores size, unlocks the cursor and resets the tint.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_CardInfoManager : MonoBehaviour
{
    public CardInfoManager			cardInfoManager;
    public VRCursorManager			vrCursorManager;
    public AlertMessageCtrl			alertMessageCtrl;
    /// <summary>
    /// Dwell seconds since the cursor entered; reset on enter, exit and after a dwell selection.
    /// </summary>
    private float					animationTime;

    /// <summary>
    /// Value that UncolorObject restores; never reassigned here, so it resets underlines, the back
    /// button and the confirm button to white.
    /// </summary>
    private Color					originalColor = Color.white;
    private Color					hoveredColor = new Color(0.2f, 0.6666667f, 1.0f);

    //--------------------------------------------------
    private void CursorUpdate()
    {
        // Dwell completes once animationTime reaches animationTimeLimit; cancelling the repeat
        // first makes the selection happen once per hover.
        if(animationTime >= vrCursorManager.animationTimeLimit)
        {
            animationTime = 0.0f;
            CancelInvoke("CursorUpdate");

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
        if(vrCursorManager.isTouched == true)
        {
            CancelInvoke("GetTouchDownInvoke");
            // Clearing the shared flag consumes the touch so later polls do not select again.
            vrCursorManager.isTouched = false;

            SelectionWork();
            UncolorObject();
        }
    }

    private void GoogleMagneticUpdate()
    {
        if(CardboardMagnetSensor.CheckIfWasClicked())
        {
            // Only this poll is cancelled; the touch poll started with it keeps running until
            // exit.
            CancelInvoke("GoogleMagneticUpdate");
            CardboardMagnetSensor.ResetClick();

            SelectionWork();
            UncolorObject();
        }
    }

    private void SelectionWork()
    {
        // Size is restored before dispatch; for any name not listed below, this is the only step
        // taken.
        vrCursorManager.MakeUIObj_Original(gameObject);

        // Each of the six names is matched exactly, and each input field triggers its own
        // CardInfoManager handler.
        if(gameObject.name.Equals("Button_back"))
        {
            cardInfoManager.OnClickBackButton();
        }
        else if(gameObject.name.Equals("CardNumber_InputField"))
        {
            cardInfoManager.OnClickCardNumberInputField();
        }
        else if(gameObject.name.Equals("ExpiryDateMM_InputField"))
        {
            cardInfoManager.OnClickExpiryDateMMInputField();
        }
        else if(gameObject.name.Equals("ExpiryDateYY_InputField"))
        {
            cardInfoManager.OnClickExpiryDateYYInputField();
        }
        else if(gameObject.name.Equals("CVC_InputField"))
        {
            cardInfoManager.OnClickCVCInputField();
        }
        else if(gameObject.name.Equals("Button_confirm"))
        {
            cardInfoManager.OnClickConfirmButton();
        }
    }

    //-------------------------------------------------
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Cursor"))
        {
            animationTime = 0.0f;
            // camMode 1 always uses touch and magnet input; other camera modes use them only if
            // select_option is on, and otherwise use dwell.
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

            // Entry only locks the cursor, passing the saved cursorTime; size and color stay as
            // they are until exit resets them.
            vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
        }
    }

    //-------------------------------------------------
    void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Cursor"))
        {
            animationTime = 0.0f;
            // Chooses what to cancel from the settings as they are now, so it stops the entry's
            // polls only if the settings have not changed.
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

            // Exit still restores size and color even though entry changed neither.
            vrCursorManager.MakeUIObj_Original(gameObject);
            vrCursorManager.cursorFront.SendMessage("LockOff");
            UncolorObject();
        }
    }

    //--------------------------------------------------
    void ColorObject()
    {
        string objName = gameObject.name;
        if(objName.Equals("Button_back"))
        {
            gameObject.GetComponent<Image>().color = hoveredColor;
        }
        else if(objName.Equals("CardNumber_InputField") || objName.Equals("ExpiryDateMM_InputField") || objName.Equals("ExpiryDateYY_InputField") || objName.Equals("CVC_InputField"))
        {
            transform.FindChild("UnderLine").GetComponent<Image>().color = hoveredColor;
        }
        else if(objName.Equals("Button_confirm"))
        {
            transform.GetComponent<Image>().color = hoveredColor;
            transform.FindChild("Text_confirm").GetComponent<Text>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string objName = gameObject.name;
        if(objName.Equals("Button_back"))
        {
            gameObject.GetComponent<Image>().color = originalColor;
        }
        else if(objName.Equals("CardNumber_InputField") || objName.Equals("ExpiryDateMM_InputField") || objName.Equals("ExpiryDateYY_InputField") || objName.Equals("CVC_InputField"))
        {
            // For the four input fields, the tint lives on a child Image named UnderLine rather
            // than on the field itself.
            transform.FindChild("UnderLine").GetComponent<Image>().color = originalColor;
        }
        else if(objName.Equals("Button_confirm"))
        {
            // The confirm button resets both its own Image and its Text_confirm label.
            transform.GetComponent<Image>().color = originalColor;
            transform.FindChild("Text_confirm").GetComponent<Text>().color = originalColor;
        }
    }
}
