/*
 * Switches the home menu canvas between a flat screen-space overlay ("Nat") and a world-space
 * panel seen through a VR camera rig ("VR"). ChangeMode chooses the direction from the canvas
 * render mode and moves the canvas with ObjectMovementCtrl. It also starts InvokeRepeating pollers
 * that re-enable the mode button and cursors on arrival and fade the background panel. Start
 * restores the mode from saved flags such as keepVRMode, isAppMode, camMode, VRCameraPos and
 * isAppInitialized. curState then decides how SetArrows and SetScrolls set up the arrows and
 * scroll inertia.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class ModeChange : MonoBehaviour {

    public Image modeChangeButtonImg;
    public Sprite VRImg;
    public Sprite phoneImg;
    /// <summary>
    /// Sizes applied to the mode button: the wide one (144×65) with the VR sprite, the narrow one
    /// (84×65) with the phone sprite. Both are set in Start.
    /// </summary>
    private Vector3 VRImgSize;
    private Vector3 phoneImgSize;

    public Canvas homeCanvas;

    [HideInInspector]
    public GameObject VRCamera;
    public GameObject vrCamera_gearVR;
    public GameObject vrCamera_fibrum;
    public GameObject oneCam_fibrum;
    public GameObject vrSphere;
    /// <summary>
    /// This pair is shown when camMode is 2, and oneCam_fibrum is shown for camMode 1.
    /// </summary>
    public GameObject[] twoCam_fibrum = new GameObject[2];
    public GameObject objects;
    public GameObject vrCameraPos;

    
    public ObjectMovementCtrl objectMovementCtrl;
    
    [HideInInspector]
    public Vector3 arrivalPos_toVR = Vector3.zero;

    [HideInInspector]
    public Vector3 arrivalPos_toNat = Vector3.zero;
    public Button modeChangeButton;
    
    /// <summary>
    /// Holds "Nat" or "VR". An empty value at Start is turned into "Nat".
    /// </summary>
    public string curState;
    
    public GameObject menuTouchPanel;
    public MenuTouchManager menuTouchManager;
    public KeyboardManager keyboardManager;
    public UpperSideBarManager upperSideBarManager;
    public AndroidManager androidManager;
    public AlertMessageCtrl alertMessageCtrl;

    [Header("Arrows")]
    public GameObject[] arrows;

    [Header("Scrolls")]
    public GameObject[] scrolls;

    public GameObject screenButton;
    public Image mainPanelImg;
    
    /// <summary>
    /// Cached panel colour. mainPanelImg_a is the running alpha that both background fade pollers
    /// change.
    /// </summary>
    private float mainPanelImg_r;
    private float mainPanelImg_g;
    private float mainPanelImg_b;
    private float mainPanelImg_a;

	void Start () {
        homeCanvas.gameObject.GetComponent<RectTransform>().localPosition = Vector3.zero;
        Vector3 canvasPos = homeCanvas.gameObject.GetComponent<RectTransform>().localPosition;
        float canvasPos_r = canvasPos.x;
        float canvasPos_y = canvasPos.y;
        float canvasPos_z = canvasPos.z;
        // Replaced just below by (0,0,12) whenever VRCameraPos is 0, for either isGearVR value.
        arrivalPos_toVR = new Vector3(0, 0, -12);

        // when SDK is set.
        if (Load.LoadBool("isGearVR"))
        {
            if (Load.LoadInt("VRCameraPos") == 0 || Load.LoadInt("VRCameraPos").Equals(0))
            {
                Save.SaveInt("VRCameraPos", 0);
                arrivalPos_toVR = new Vector3(0, 0, 12);
                arrivalPos_toNat = new Vector3(0, 0, 8);
            }
        }
        else
        {
            if (Load.LoadInt("VRCameraPos") == 0 || Load.LoadInt("VRCameraPos").Equals(0))
            {
                Save.SaveInt("VRCameraPos", 0);
                arrivalPos_toVR = new Vector3(0, 0, 12);
                arrivalPos_toNat = new Vector3(0, 0, 8);
            }
        }
        VRImgSize = new Vector3(144, 65, 1);
        phoneImgSize = new Vector3(84, 65, 1);

        // With isGearVR set, keepVRMode is saved as true and ChangeMode runs at once, toggling
        // from whatever render mode the canvas starts in.
        if (Load.LoadBool("isGearVR"))
        {
            Save.SaveBool("keepVRMode", true);
            vrCamera_fibrum.SetActive(false);
            vrCamera_gearVR.SetActive(true);
            VRCamera = vrCamera_gearVR;
            
            ChangeMode();
        }
        else
        {
            VRCamera = vrCamera_fibrum;
            
            bool camera_1_isActive = false;
            bool camera_2_isActive = false;

            int camMode = Load.LoadInt("camMode");
            
            // camMode 1 shows the single camera and 2 shows the camera pair. Any other stored
            // value is repaired to 1, and the magnet sensor is enabled when select_option is set.
            switch (camMode)
            {
                case 1:
                    camera_1_isActive = false;
                    camera_2_isActive = true;
                    break;
                case 2:
                    camera_1_isActive = true;
                    camera_2_isActive = false;
                    break;
                default:
                    Debug.Log("error at home scene.");
                    Save.SaveInt("camMode", 1);
                    if (Load.LoadBool("select_option"))
                    {
                        CardboardMagnetSensor.SetEnabled(true);
                    }
                    camera_1_isActive = false;
                    camera_2_isActive = true;
                    break;
            }
            
            twoCam_fibrum[0].SetActive(camera_1_isActive);
            twoCam_fibrum[1].SetActive(camera_1_isActive);

            oneCam_fibrum.SetActive(camera_2_isActive);
            
            // When isAppInitialized is set, the flag is cleared and VR mode is re-entered if
            // keepVRMode is saved.
            if (Load.LoadBool("isAppInitialized"))
            {
                Save.SaveBool("isAppInitialized", false);
                if (Load.LoadBool("keepVRMode"))
                {
                    ChangeMode();
                }
            }
            else
            {
                if (Load.LoadBool("keepVRMode"))
                {
                    // Otherwise, with keepVRMode set, a saved isAppMode keeps the flat layout and
                    // resets camMode to 1. Without isAppMode, the canvas is shrunk to world scale
                    // and VR mode is re-entered.
                    if (Load.LoadBool("isAppMode"))
                    {
                        Save.SaveInt("camMode", 1);
                        if (Load.LoadBool("select_option"))
                        {
                            CardboardMagnetSensor.SetEnabled(true);
                        }
                    }
                    else
                    {
                        homeCanvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                        ChangeMode();
                        Save.SaveBool("keepVRMode", true);
                    }
                }
            }
        }
        // These colour components are reused by the fade pollers, which change only the alpha.
        mainPanelImg_r = mainPanelImg.GetComponent<Image>().color.r;
        mainPanelImg_g = mainPanelImg.GetComponent<Image>().color.g;
        mainPanelImg_b = mainPanelImg.GetComponent<Image>().color.b;
        mainPanelImg_a = mainPanelImg.GetComponent<Image>().color.a;
        Debug.Log("current state: " + curState);
        // An empty curState is set to Nat, isAppMode is saved, and the button is labelled for
        // switching to VR in the system language.
        if (curState.Equals(string.Empty))
        {
            curState = "Nat";
            Save.SaveBool("isAppMode", true);

            string btn_text = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                btn_text = "HMD VR 모드";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                btn_text = "HMD VR Mode";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                btn_text = "HMD VR 模式";
            }
            else
            {
                btn_text = "HMD VR Mode";
            }
            

            modeChangeButtonImg.transform.FindChild("ModeChangeButtonText").GetComponent<Text>().text = btn_text;
        }
        // Runs after curState is settled so that arrows and scroll inertia match the final mode.
        SetArrows();
        SetScrolls();
	}

    /// <summary>
    /// The direction depends only on homeCanvas.renderMode: overlay goes to VR and world space goes
    /// back to Nat. The switch back to overlay happens 0.5 s later in
    /// WorldSpaceToScreenSpaceOverlay.
    /// </summary>
    public void ChangeMode()
    {
        objects.transform.localPosition = new Vector3(0, 0, 0);
        objects.transform.localEulerAngles = new Vector3(0, 0, 0);
        if (homeCanvas.renderMode.Equals(RenderMode.ScreenSpaceOverlay))
        {
            curState = "VR";
            Save.SaveBool("isAppMode", false);
            SetArrows();
            SetScrolls();
            // The back-button poller is stopped while in VR and restarted by
            // WorldSpaceToScreenSpaceOverlay.
            androidManager.CancelInvoke("BackButtonUpdate");

            // Without a gyroscope a localized warning is shown for 6 s, and the switch to VR still
            // goes ahead.
            if (!SystemInfo.supportsGyroscope)
            {
                string alert_text = string.Empty;

                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        alert_text = "해당 기기에는 자이로스코프센서가 없어\nVR모드가 원활히 동작하지 않습니다.";
                        break;
                    case SystemLanguage.English:
                        alert_text = "VR mode doesn't work properly on this device\nbecause it doesn't have gyro sensor.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        alert_text = "由于VR模式没有陀螺仪传感器，\nVR模式在此设备上无法正常工作。";
                        break;
                    default:
                        alert_text = "VR mode doesn't work properly on this device\nbecause it doesn't have gyro sensor.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(alert_text, 6.0f, 0.01f);
            }

            // Scale 0.01 turns canvas pixel units into a world-sized panel before the render mode
            // changes to WorldSpace below.
            homeCanvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            homeCanvas.transform.localPosition = new Vector3(0, 0, 0);
            homeCanvas.transform.localEulerAngles = new Vector3(0, 0, 0);
            VRCamera.transform.localPosition = new Vector3(0, 0, 0);
            upperSideBarManager.StartUpdates();

            SetTouchScreenActive();
            vrSphere.SetActive(true);
            VRCamera.SetActive(true);

            bool camera_1_isActive = false;
            bool camera_2_isActive = false;

            int camMode = Load.LoadInt("camMode");

            switch (camMode)
            {
                case 1:
                    camera_1_isActive = false;
                    camera_2_isActive = true;
                    break;
                case 2:
                    camera_1_isActive = true;
                    camera_2_isActive = false;
                    break;
                default:
                    Debug.Log("error at home scene.");
                    Save.SaveInt("camMode", 1);
                    if (Load.LoadBool("select_option"))
                    {
                        CardboardMagnetSensor.SetEnabled(true);
                    }
                    camera_1_isActive = false;
                    camera_2_isActive = true;
                    break;
            }

            twoCam_fibrum[0].SetActive(camera_1_isActive);
            twoCam_fibrum[1].SetActive(camera_1_isActive);

            oneCam_fibrum.SetActive(camera_2_isActive);
            
            // The screen button is shown only when the single camera is active, which is camMode 1
            // or a repaired value.
            screenButton.SetActive(camera_2_isActive);

            // Resized to the narrow size to match the phone sprite assigned below.
            modeChangeButton.gameObject.GetComponent<RectTransform>().sizeDelta = phoneImgSize;
            homeCanvas.renderMode = RenderMode.WorldSpace;

            float arrivalPos_toNat_r = homeCanvas.GetComponent<RectTransform>().localPosition.x;
            float arrivalPos_toNat_y = homeCanvas.GetComponent<RectTransform>().localPosition.y;
            float arrivalPos_toNat_z = homeCanvas.GetComponent<RectTransform>().localPosition.z;

            // VRCameraPos is read again on every switch; any value other than 0, 1 or 2 leaves
            // arrivalPos_toVR as it was.
            switch (Load.LoadInt("VRCameraPos"))
            {
                case 0:
                    arrivalPos_toVR = new Vector3(0, 0, 12);
                    Save.SaveInt("VRCameraPos", 0);
                    break;
                case 1:
                    arrivalPos_toVR = new Vector3(0, 0, 15);
                    Save.SaveInt("VRCameraPos", 1);
                    break;
                case 2:
                    arrivalPos_toVR = new Vector3(0, 0, 18);
                    Save.SaveInt("VRCameraPos", 2);
                    break;
            }
            // The move starts here, and a poller checks every 0.1 s until the canvas reaches
            // arrivalPos_toVR.
            objectMovementCtrl.Move3dObject(homeCanvas.gameObject, arrivalPos_toVR);
            InvokeRepeating("EnableModeChangeButtonInvRpt_Nat2VR", 0.0f, 0.1f);

            Save.SaveBool("keepVRMode", true);
            modeChangeButtonImg.sprite = phoneImg;
            
            string btn_text = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                btn_text = "앱 모드";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                btn_text = "App Mode";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                btn_text = "App 模式";
            }
            else
            {
                btn_text = "App Mode";
            }

            modeChangeButtonImg.transform.FindChild("ModeChangeButtonText").GetComponent<Text>().text = btn_text;
            // The fade-in is cancelled first so that only one poller changes mainPanelImg_a.
            // Fading out lowers alpha by 0.02 every 0.02 s, which takes about 50 calls, or 1 s,
            // from full opacity.
            CancelInvoke("FadeInBackgroundUpdate");
            InvokeRepeating("FadeOutBackgroundUpdate", 0.0f, 0.02f);
        }
        else if (homeCanvas.renderMode.Equals(RenderMode.WorldSpace))
        {
            SetTouchScreenDeactive();
            // The keyboard is closed only when keepVRMode is not saved as true.
            if (!Load.LoadBool("keepVRMode"))
            {
                keyboardManager.OnClickCloseButton_public();
            }
            // Aim and cursor objects sit under different child paths on each rig. They are hidden
            // during the return and shown again only by the Nat2VR poller.
            if (Load.LoadBool("isGearVR"))
            {
                VRCamera.transform.FindChild("OVRPlayerController").FindChild("OVRCameraRig").FindChild("TrackingSpace").FindChild("Head").FindChild("AimBundle").gameObject.SetActive(false);
                VRCamera.transform.FindChild("OVRPlayerController").FindChild("OVRCameraRig").FindChild("TrackingSpace").FindChild("Head").FindChild("Cursor").gameObject.SetActive(false);
            }
            else
            {
                VRCamera.transform.FindChild("VR_Camera").FindChild("VRCamera").FindChild("VRCameraChild").FindChild("AimBundle").gameObject.SetActive(false);
                VRCamera.transform.FindChild("VR_Camera").FindChild("VRCamera").FindChild("VRCameraChild").FindChild("Cursor").gameObject.SetActive(false);
            }
            

            objectMovementCtrl.Move3dObject(homeCanvas.gameObject, arrivalPos_toNat);
            // The canvas stays in world space during the coroutine's 0.5 s wait while Move3dObject
            // runs.
            StartCoroutine(WorldSpaceToScreenSpaceOverlay());

            // Holds the rig rotation at zero during the return, until the coroutine cancels this
            // poller.
            InvokeRepeating("FixCameraRotationInvRpt",0.0f,0.0001f);
           
            modeChangeButtonImg.sprite = VRImg;
            
            string btn_text = string.Empty;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                btn_text = "HMD VR 모드";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                btn_text = "HMD VR Mode";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                btn_text = "HMD VR 模式";
            }
            else
            {
                btn_text = "HMD VR Mode";
            }

            modeChangeButtonImg.transform.FindChild("ModeChangeButtonText").GetComponent<Text>().text = btn_text;
        }
    }

    IEnumerator WorldSpaceToScreenSpaceOverlay()
    {
        // Widened to match the VR sprite that ChangeMode has just assigned.
        modeChangeButton.gameObject.GetComponent<RectTransform>().sizeDelta = VRImgSize;
        yield return new WaitForSeconds(0.5f);
        // The position is zeroed before the switch to overlay, and the VR2Nat poller then waits
        // for the canvas to equal arrivalPos_toNat.
        homeCanvas.transform.localPosition = new Vector3(0, 0, 0);
        homeCanvas.renderMode = RenderMode.ScreenSpaceOverlay;
        InvokeRepeating("EnableModeChangeButtonInvRpt_VR2Nat", 0.0f, 0.1f);
        VRCamera.SetActive(false);
        upperSideBarManager.CancelUpdates();

        curState = "Nat";
        Save.SaveBool("isAppMode", true);
        // Returning to app mode resets camMode to 1.
        Save.SaveInt("camMode", 1);
        if (Load.LoadBool("select_option"))
        {
            CardboardMagnetSensor.SetEnabled(true);
        }
        SetArrows();
        SetScrolls();
        // Cleared so that a later Start without isGearVR stays in app mode.
        Save.SaveBool("keepVRMode", false);
        CancelInvoke("FixCameraRotationInvRpt");
        CancelInvoke("FadeOutBackgroundUpdate");
        // Stops the fade-out and fades the panel back in; vrSphere is hidden once alpha reaches
        // 0.99.
        InvokeRepeating("FadeInBackgroundUpdate", 0.0f, 0.02f);
        androidManager.InvokeRepeating("BackButtonUpdate", 0.0f, 0.02f);
    }

    private void EnableModeChangeButtonInvRpt_Nat2VR()
    {
        // Vector3.Equals compares components exactly, so the poller stops only once the canvas
        // sits precisely on arrivalPos_toVR. On arrival it enables the button and the rig's aim
        // and cursor objects.
        if (homeCanvas.transform.localPosition.Equals(arrivalPos_toVR))
        {
            CancelInvoke("EnableModeChangeButtonInvRpt_Nat2VR");
            modeChangeButton.enabled = true;

            if (Load.LoadBool("isGearVR"))
            {
                VRCamera.transform.FindChild("OVRPlayerController").FindChild("OVRCameraRig").FindChild("TrackingSpace").FindChild("Head").FindChild("AimBundle").gameObject.SetActive(true);
                VRCamera.transform.FindChild("OVRPlayerController").FindChild("OVRCameraRig").FindChild("TrackingSpace").FindChild("Head").FindChild("Cursor").gameObject.SetActive(true);
            }
            else
            {
                VRCamera.transform.FindChild("VR_Camera").FindChild("VRCamera").FindChild("VRCameraChild").FindChild("AimBundle").gameObject.SetActive(true);
                VRCamera.transform.FindChild("VR_Camera").FindChild("VRCamera").FindChild("VRCameraChild").FindChild("Cursor").gameObject.SetActive(true);
            }
        }
    }

    private void EnableModeChangeButtonInvRpt_VR2Nat()
    {
        // Stops repeating once the canvas equals arrivalPos_toNat, then enables the mode button.
        if (homeCanvas.transform.localPosition.Equals(arrivalPos_toNat))
        {
            CancelInvoke("EnableModeChangeButtonInvRpt_VR2Nat");
            modeChangeButton.enabled = true;
        }
    }

    private void DisableButtons()
    {
        // FindGameObjectsWithTag returns only active objects, so inactive tagged buttons are not
        // touched. Each object found must carry a Button component.
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].GetComponent<Button>().enabled = false; 
        }
    }

    private void EnableButtons()
    {
        GameObject[] buttons = GameObject.FindGameObjectsWithTag("Button");

        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].GetComponent<Button>().enabled = true;
        }
    }

    private void SetTouchScreenActive()
    {
        menuTouchPanel.SetActive(true);
        menuTouchManager.MoveButtonsToDefaultPos();     // set buttons once touch screen is switched
    }

    private void SetTouchScreenDeactive()
    {
        menuTouchManager.MoveButtonsToDefaultPos();     // initialize states of buttons before screen is offdisplayed
        menuTouchPanel.SetActive(false);
    }
    
    private void FixCameraRotationInvRpt()
    {
        if (Load.LoadBool("isGearVR"))
        {
            // On the isGearVR rig only the player controller's world rotation is reset. On the
            // other rig, both the rig and its inner camera get zero local angles.
            VRCamera.transform.FindChild("OVRPlayerController").rotation = Quaternion.identity;
        }
        else
        {
            VRCamera.transform.localEulerAngles = Vector3.zero;
            VRCamera.transform.FindChild("VR_Camera").FindChild("VRCamera").localEulerAngles = Vector3.zero;
        }
    }

    private void InitializeObjects()
    {
        homeCanvas.transform.localPosition = Vector3.zero;   // initialize local position.
    }

    // controll arrows
    private void SetArrows()
    {
        Debug.Log("cur state: " + curState);
        if (curState.Equals("Nat"))
        {
            for (int i = 0; i < arrows.Length; i++)
            {
                // Element 9 of arrows is skipped by both branches, and any other curState leaves
                // every arrow as it is.
                if (!i.Equals(9))
                {
                    arrows[i].SetActive(false);
                }
            }
        }
        else if (curState.Equals("VR"))
        {
            for (int i = 0; i < arrows.Length; i++)
            {
                if (!i.Equals(9))
                {
                    arrows[i].SetActive(true);
                }
            }
        }
    }

    private void SetScrolls()
    {
        if (curState.Equals("Nat"))
        {
            for (int i = 0; i < scrolls.Length; i++)
            {
                // Nat keeps scroll inertia at 0.3, while VR uses 0 so a scroll stops as soon as it
                // is released.
                scrolls[i].GetComponent<ScrollRect>().decelerationRate = 0.3f;
            }
        }
        else if (curState.Equals("VR"))
        {
            for (int i = 0; i < scrolls.Length; i++)
            {
                scrolls[i].GetComponent<ScrollRect>().decelerationRate = 0.0f;
            }
        }
    }

    private void FadeInBackgroundUpdate()
    {
        // Alpha rises by 0.02 per call. From 0, that takes about 50 calls, roughly 1 s at the 0.02
        // s interval.
        mainPanelImg_a += 0.02f;
        mainPanelImg.GetComponent<Image>().color = new Color(mainPanelImg_r, mainPanelImg_g, mainPanelImg_b, mainPanelImg_a);
        // Near full opacity the poller stops, hides vrSphere and snaps the displayed alpha to 1.
        // mainPanelImg_a itself is not reset.
        if (mainPanelImg.GetComponent<Image>().color.a >= 0.99f)
        {
            CancelInvoke("FadeInBackgroundUpdate");
            vrSphere.SetActive(false);
            mainPanelImg.GetComponent<Image>().color = new Color(mainPanelImg_r, mainPanelImg_g, mainPanelImg_b, 1.0f);
        }
    }
    private void FadeOutBackgroundUpdate()
    {
        mainPanelImg_a -= 0.02f;
        mainPanelImg.GetComponent<Image>().color = new Color(mainPanelImg_r, mainPanelImg_g, mainPanelImg_b, mainPanelImg_a);
        // Near zero the poller stops and snaps the displayed alpha to 0, and the next fade-in
        // starts from whatever mainPanelImg_a holds.
        if (mainPanelImg.GetComponent<Image>().color.a <= 0.01f)
        {
            CancelInvoke("FadeOutBackgroundUpdate");
            mainPanelImg.GetComponent<Image>().color = new Color(mainPanelImg_r, mainPanelImg_g, mainPanelImg_b, 0.0f);
        }
    }
}
