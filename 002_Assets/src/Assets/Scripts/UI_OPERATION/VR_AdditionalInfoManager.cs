/*
 * Makes the additional-info form usable with a VR gaze cursor and forwards each selection to
 * AdditionalInfoManager. The form covers back and close, three input fields, card and job buttons,
 * gender buttons and confirm. Entering with the Cursor-tagged collider starts click polls or a
 * dwell timer, enlarges the object, locks the cursor and highlights it. SelectionWork dispatches
 * by GameObject name, and uses the parent's name to tell the job panel's back button from the main
 * one. Several elements highlight a named child such as an underline or label instead of their own
 * Image, and ColorObject and UncolorObject must touch the same child so the saved colour goes back
 * where it came from.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_AdditionalInfoManager : MonoBehaviour {

    private float animationTime;
    public AdditionalInfoManager additionalInfoManager;
    public VRCursorManager vrCursorManager;
    /// <summary>
    /// Written by ColorObject for every recognised name just before highlighting, and read by
    /// UncolorObject to restore.
    /// </summary>
    Color originalColor;
    Color hoveredColor = new Color(0.2f, 0.6666667f, 1);

    void CursorUpdate()
    {
        // The dwell completes when accumulated Time.deltaTime reaches the cursor manager's limit;
        // the timer is then zeroed and this repeat cancels itself.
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
            // The touch flag lives on the shared cursor manager, so it is cleared here once this
            // object has consumed it.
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
            // The magnet click is reset after being read so the next check starts clean.
            CardboardMagnetSensor.ResetClick();

            SelectionWork();

            UncolorObject();
        }
    }

    void SelectionWork()
    {
        vrCursorManager.MakeUIObj_Original(this.gameObject);

        // Two objects share the name Button_back, so the parent's name decides the handler. A
        // Button_back whose parent is JobPanel skips this branch and reaches the last one.
        if (this.gameObject.name.Equals("Button_back") && !this.transform.parent.gameObject.name.Equals("JobPanel"))
        {
            additionalInfoManager.OnClickBackButton();
        }
        else if (this.gameObject.name.Equals("Button_close"))
        {
            additionalInfoManager.OnClickCloseButton();

        }
        else if(this.gameObject.name.Equals("Name_InputField"))
        {
            additionalInfoManager.OnClickNameInputField();
        }
        else if (this.gameObject.name.Equals("CardInfo_Button"))
        {
            additionalInfoManager.OnClickCardInfoButton();
        }
        else if (this.gameObject.name.Equals("PhoneNumber_InputField"))
        {
            additionalInfoManager.OnClickPhoneNumberInputField();
        }
        else if (this.gameObject.name.Equals("Job_Button"))
        {
            additionalInfoManager.OnClickJobSelectButton();
        }
        else if (this.gameObject.name.Equals("DateOfBirth_InputField"))
        {
            additionalInfoManager.OnClickDateOfBirthInputField();
        }
        else if (this.gameObject.name.Equals("MaleButton"))
        {
            additionalInfoManager.OnClickMaleButton();
        }
        else if (this.gameObject.name.Equals("FemaleButton"))
        {
            additionalInfoManager.OnClickFemaleButton();
        }
        else if (this.gameObject.name.Equals("Button_confirm"))
        {
            additionalInfoManager.OnClickConfirmButton();
        }
        else if (this.gameObject.name.Equals("Button_back") && this.transform.parent.gameObject.name.Equals("JobPanel"))
        {
            additionalInfoManager.OnClickBackButton_jobPanel();
        }
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            animationTime = 0;

            if (Load.LoadInt("camMode").Equals(1))
            {
                InvokeRepeating("GetTouchDownInvoke", 0f, 0.02f);
                InvokeRepeating("GoogleMagneticUpdate", 0f, 0.02f);
            }
            else
            {
                // With select_option set, touch and magnet polls run together and whichever fires
                // first selects.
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

            // The cursor is locked with the saved cursorTime; OnTriggerExit sends LockOff to
            // release it.
            vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));

            ColorObject();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Cursor"))
        {
            // Zeroing the timer here means re-entering the object restarts the dwell from 0.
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

            vrCursorManager.cursorFront.SendMessage("LockOff");

            UncolorObject();
        }
    }

    void ColorObject()
    {
        string name = this.gameObject.name;
        
        // Coloured by name alone, so the job panel's back button is highlighted the same way.
        if (name.Equals("Button_back") || name.Equals("Button_close"))
        {
            originalColor = Color.white;
            GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Equals("Name_InputField") || name.Equals("PhoneNumber_InputField") || name.Equals("DateOfBirth_InputField"))
        {
            originalColor = Color.white;
            this.transform.FindChild("UnderLine").GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Equals("CardInfo_Button") || name.Equals("Job_Button"))
        {
            // Card and job buttons rest as almost fully transparent black, so that colour is saved
            // rather than white.
            originalColor = new Color(0, 0, 0, 0.039215688f);
            GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Equals("MaleButton"))
        {
            // The gender buttons recolour the Image on their MaleText or FemaleText child, so that
            // child must carry an Image component.
            originalColor = Color.white;
            this.transform.FindChild("MaleText").GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Equals("FemaleButton"))
        {
            originalColor = Color.white;
            this.transform.FindChild("FemaleText").GetComponent<Image>().color = hoveredColor;
        }
        else if (name.Equals("Button_confirm"))
        {
            // Confirm tints both its own Image and its Text_confirm label, and both are restored
            // to the same saved white.
            originalColor = Color.white;
            GetComponent<Image>().color = hoveredColor;
            this.transform.FindChild("Text_confirm").GetComponent<Text>().color = hoveredColor;
        }
    }

    void UncolorObject()
    {
        string name = this.gameObject.name;
        
        if (name.Equals("Button_back") || name.Equals("Button_close"))
        {
            GetComponent<Image>().color = originalColor;
        }
        else if (name.Equals("Name_InputField") || name.Equals("PhoneNumber_InputField") || name.Equals("DateOfBirth_InputField"))
        {
            // Must name the same UnderLine child ColorObject tinted, or the highlight would stay.
            this.transform.FindChild("UnderLine").GetComponent<Image>().color = originalColor;
        }
        else if (name.Equals("CardInfo_Button") || name.Equals("Job_Button"))
        {
            GetComponent<Image>().color = originalColor;
        }
        else if (name.Equals("MaleButton"))
        {
            this.transform.FindChild("MaleText").GetComponent<Image>().color = originalColor;
        }
        else if (name.Equals("FemaleButton"))
        {
            this.transform.FindChild("FemaleText").GetComponent<Image>().color = originalColor;
        }
        else if(name.Equals("Button_confirm"))
        {
            GetComponent<Image>().color = originalColor;
            this.transform.FindChild("Text_confirm").GetComponent<Text>().color = originalColor;
        }
    }
}
