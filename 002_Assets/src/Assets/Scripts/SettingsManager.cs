/*
 * Runs the settings menu. Start re-anchors the four menu buttons, their four target texts and the
 * texts' original-position markers to top centre, and shifts each one down by half the canvas
 * height. It also records the single point the texts travel to. Each menu button turns off the
 * settings and main panel colliders, hides both panels, shows its own panel at full opacity, moves
 * its text to that point and marks the panel as current. The member info and purchase list buttons
 * also call their own components. Closing fades the settings panel and restores the main panel's
 * colliders after a one-second coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SettingsManager : MonoBehaviour {

    // Scripts
    public FadeInOut             fadeInOut;
    public ObjectMovementCtrl    objectMovementCtrl;
    public GameObject            homeCanvas;

    public GameObject            settingsPanel;

    // Redirect position for each panel
    public Vector3               newPos_settings;
    public Transform             newPos_ref;

    // Panel Info
    public GameObject            backgroundPanel;
    public GameObject            mainPanel;
    
    public GameObject            myInfoPanel;
    public GameObject            myInfoText;
    
    public GameObject            purchaseListPanel;
    public GameObject            purchaseListText;

    public GameObject            appSettingsPanel;
    public GameObject            appSettingsText;

    public GameObject            customerServicePanel;
    public GameObject            customerServiceText;

    /// <summary>
    /// Markers that get the same anchors and downward shift in Start as the texts they belong to.
    /// </summary>
    public GameObject            myInfoText_originalPos;
    public GameObject            purchaseListText_originalPos;
    public GameObject            appSettingsText_originalPos;
    public GameObject            customerServiceText_originalPos;

    // Texts
    public Text                  settingsButtonText;
    public Text                  button_myInfo;
    public Text                  button_purchaseList;
    public Text                  button_appSettings;
    public Text                  button_customerService;

    public HomeManager           homeManager;
    public MyInfoManager         myInfoManager;
    public VR_HomeManager        vr_homeManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AddItemPurchaseList   addItemPurchaseList;
    public SoundCtrl             soundCtrl;


    void Start()
    {
        LanguageSet();

        // 오브젝트 핸들링과 관련한 Distance 확보 : Get Distance for handling the objects
        newPos_settings = newPos_ref.localPosition;

        // Get reference height 
        float refHeight = homeCanvas.GetComponent<RectTransform>().rect.height;
        // Half the canvas height. For example, a 1920-high canvas gives 960, the amount that every
        // element below is shifted down.
        refHeight *= 0.5f;

        // set to Top anchors        
        button_myInfo.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        // Both anchors at (0.5, 1) pin the element to the top centre of its parent. Every position
        // is read only after this change.
        button_myInfo.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        button_purchaseList.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        button_purchaseList.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        button_appSettings.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        button_appSettings.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        button_customerService.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        button_customerService.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);


        // Save localPosition
        float button_myInfo_posY = button_myInfo.gameObject.GetComponent<RectTransform>().localPosition.y;
        // These y values are read after the anchor change, so the shift below applies to the
        // re-anchored layout.
        float button_purchaseList_posY = button_purchaseList.gameObject.GetComponent<RectTransform>().localPosition.y;
        float button_appSettings_posY = button_appSettings.gameObject.GetComponent<RectTransform>().localPosition.y;
        float button_customerService_posY = button_customerService.gameObject.GetComponent<RectTransform>().localPosition.y;


        // Modified localPosition
        button_myInfo.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, button_myInfo_posY - refHeight, 0);
        // x and z are forced to 0 and y is lowered by refHeight. For example, y 700 with refHeight
        // 960 becomes -260.
        button_purchaseList.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, button_purchaseList_posY - refHeight, 0);
        button_appSettings.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, button_appSettings_posY - refHeight, 0);
        button_customerService.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(0, button_customerService_posY - refHeight, 0);



        // Target Panel Anchors
        myInfoText.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        // The texts and their original-position markers receive the same top-centre anchors as the
        // buttons.
        myInfoText.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        purchaseListText.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        purchaseListText.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        appSettingsText.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        appSettingsText.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        customerServiceText.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        customerServiceText.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        myInfoText_originalPos.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        myInfoText_originalPos.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        purchaseListText_originalPos.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        purchaseListText_originalPos.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        appSettingsText_originalPos.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        appSettingsText_originalPos.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);

        customerServiceText_originalPos.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 1f);
        customerServiceText_originalPos.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 1f);


        // Save localPosition
        float myInfoText_posY = myInfoText.GetComponent<RectTransform>().localPosition.y;
        // Each text and marker y is read before any of them moves, and each move uses only its own
        // value.
        float purchaseListText_posY = purchaseListText.GetComponent<RectTransform>().localPosition.y;
        float appSettingsText_posY = appSettingsText.GetComponent<RectTransform>().localPosition.y;
        float customerServiceText_posY = customerServiceText.GetComponent<RectTransform>().localPosition.y;

        float myInfoText_originalPosY = myInfoText_originalPos.GetComponent<RectTransform>().localPosition.y;
        float purchaseListText_originalPosY = purchaseListText_originalPos.GetComponent<RectTransform>().localPosition.y;
        float appSettingsText_originalPosY = appSettingsText_originalPos.GetComponent<RectTransform>().localPosition.y;
        float customerServiceText_originalPosY = customerServiceText_originalPos.GetComponent<RectTransform>().localPosition.y;


        // Modified localPosition
        myInfoText.GetComponent<RectTransform>().localPosition = new Vector3(0, myInfoText_posY - refHeight, 0);
        // Same rule as for the buttons: x is 0, z is 0, and y drops by half the canvas height.
        purchaseListText.GetComponent<RectTransform>().localPosition = new Vector3(0, purchaseListText_posY - refHeight, 0);
        appSettingsText.GetComponent<RectTransform>().localPosition = new Vector3(0, appSettingsText_posY - refHeight, 0);
        customerServiceText.GetComponent<RectTransform>().localPosition = new Vector3(0, customerServiceText_posY - refHeight, 0);

        // The markers take the identical shift, so each marker and its text are lowered by the
        // same amount.
        myInfoText_originalPos.GetComponent<RectTransform>().localPosition = new Vector3(0, myInfoText_originalPosY - refHeight, 0);
        purchaseListText_originalPos.GetComponent<RectTransform>().localPosition = new Vector3(0, purchaseListText_originalPosY - refHeight, 0);
        appSettingsText_originalPos.GetComponent<RectTransform>().localPosition = new Vector3(0, appSettingsText_originalPosY - refHeight, 0);
        customerServiceText_originalPos.GetComponent<RectTransform>().localPosition = new Vector3(0, customerServiceText_originalPosY - refHeight, 0);

    }




    /// <summary>
    /// Returns from settings to the main panel. The main panel is not activated here, so its
    /// colliders come back only if it is active when the coroutine runs.
    /// </summary>
    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(settingsPanel);
        fadeInOut.FadeOut(settingsPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(mainPanel);
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    public void OnClickButton1_myInfo()
    {
        soundCtrl.ClickPlay();

        // Both panels' colliders go off before either panel is deactivated, because
        // GetComponentsInChildren skips inactive objects and would return nothing afterwards.
        DisableBoxCollider2D(settingsPanel);
        DisableBoxCollider2D(mainPanel);
        settingsPanel.SetActive(false);

        // Only the member info option also shows backgroundPanel.
        backgroundPanel.SetActive(true);

        myInfoPanel.SetActive(true);
        // Full alpha is set directly, so the panel appears at once without a fade.
        myInfoPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        mainPanel.SetActive(false);

        // The text travels to the point read from newPos_ref in Start.
        objectMovementCtrl.Move2dObject(myInfoText, newPos_settings);
        currentPanelDistinguisher.CurrentPanelIs(myInfoPanel);
        // The new panel's colliders return one second later. Until then it ignores collider hits.
        StartCoroutine(EnableBoxCollider2D(myInfoPanel));

        // Member info is requested last, after the panel is active and marked current.
        myInfoManager.GetMemberInfo();
    }

    public void OnClickButton2_purchaseList()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(settingsPanel);
        DisableBoxCollider2D(mainPanel);
        settingsPanel.SetActive(false);

        purchaseListPanel.SetActive(true);
        purchaseListPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        mainPanel.SetActive(false);

        // The purchase list is requested before the text moves and before the panel is marked
        // current, unlike the member info call, which comes last.
        addItemPurchaseList.GetPurchaseList();

        objectMovementCtrl.Move2dObject(purchaseListText, newPos_settings);
        currentPanelDistinguisher.CurrentPanelIs(purchaseListPanel);
        StartCoroutine(EnableBoxCollider2D(purchaseListPanel));        
    }

    /// <summary>
    /// Same switch for app settings, with no extra component call.
    /// </summary>
    public void OnClickButton3_appSettings()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(settingsPanel);
        DisableBoxCollider2D(mainPanel);
        settingsPanel.SetActive(false);

        appSettingsPanel.SetActive(true);
        appSettingsPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        mainPanel.SetActive(false);

        objectMovementCtrl.Move2dObject(appSettingsText, newPos_settings);
        currentPanelDistinguisher.CurrentPanelIs(appSettingsPanel);
        StartCoroutine(EnableBoxCollider2D(appSettingsPanel));
    }

    /// <summary>
    /// Same switch for customer service, with no extra component call.
    /// </summary>
    public void OnClickButton4_customerService()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(settingsPanel);
        DisableBoxCollider2D(mainPanel);
        settingsPanel.SetActive(false);

        customerServicePanel.SetActive(true);
        customerServicePanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        mainPanel.SetActive(false);

        objectMovementCtrl.Move2dObject(customerServiceText, newPos_settings);
        currentPanelDistinguisher.CurrentPanelIs(customerServicePanel);
        StartCoroutine(EnableBoxCollider2D(customerServicePanel));
    }



    /// <summary>
    /// Turns off every BoxCollider under the panel. For colliders named Collider_L, _R, _T or _B,
    /// it also zeroes both counters on the parent's ColliderItem.
    /// </summary>
    private void DisableBoxCollider2D(GameObject _panel)
    {
        // Only colliders on active objects are returned, and each edge collider's parent must
        // carry a ColliderItem, or the counter access throws.
        BoxCollider[] closePanel_bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < closePanel_bcs.Length; i++)
        {
            closePanel_bcs[i].enabled = false;

            string name = closePanel_bcs[i].name;
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                closePanel_bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                closePanel_bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }

        }
    }


    /// <summary>
    /// CAUTION!!!!!
    /// Always check CloseButton and SettingsButton when you're doing something related to keyboard
    /// If there is something hit the keyboard area continuously, 
    /// closeButton, settingsButton are unclickable...*
    /// 
    /// also, "BoxCollider_Group" of the Close Button panel
    /// </summary>


    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // Nothing is enabled until a second has passed. The collider list is read after the wait,
        // so it matches the panel at that moment.
        yield return new WaitForSeconds(1);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        // Enables the first two colliders named EnableCollider_V or EnableCollider_H, in hierarchy
        // order, then stops.
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;

            if (name.Equals("EnableCollider_V") || name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;
                if (enableColliderNum.Equals(2)) break;
            }
        }

        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;
            // Edge colliders have their parent's counters zeroed and are switched off.
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            // A collider whose object has a ColliderItem ends up enabled only when both counters
            // equal 2 at the moment it is visited. For example, H 2 and V 2 enables it, while H 2
            // and V 0 leaves it off. Counters already zeroed by an edge collider earlier in the
            // loop count as 0. A collider without a ColliderItem is enabled.
            if (bcs[i].transform.GetComponent<ColliderItem>() != null)
            {
                if (!bcs[i].transform.GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].transform.GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                    bcs[i].enabled = false;

                else if (bcs[i].transform.GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].transform.GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                    bcs[i].enabled = true;
            }
            else bcs[i].enabled = true;
        } // for


    }

    /// <summary>
    /// Sets the settings label and the four menu labels for Korean, English or Simplified Chinese.
    /// Any other language gets the English set.
    /// </summary>
    private void LanguageSet()
    {
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            settingsButtonText.text = "설정";
            button_myInfo.text = "내 정보";
            button_purchaseList.text = "구매 내역";
            button_appSettings.text = "앱 설정";
            button_customerService.text = "고객센터";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            settingsButtonText.text = "Settings";
            // The English branch and the fallback branch carry identical labels, so a change to
            // one needs the same change in the other.
            button_myInfo.text = "MY";
            button_purchaseList.text = "PURCHASE HISTORY";
            button_appSettings.text = "APP SETTINGS";
            button_customerService.text = "CUSTOMER SERVICE";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            settingsButtonText.text = "设置";
            button_myInfo.text = "我的信息";
            button_purchaseList.text = "购买历史";
            button_appSettings.text = "APP设置";
            button_customerService.text = "客户服务";
        }
        else
        {
            settingsButtonText.text = "Settings";
            button_myInfo.text = "MY";
            button_purchaseList.text = "PURCHASE HISTORY";
            button_appSettings.text = "APP SETTINGS";
            button_customerService.text = "CUSTOMER SERVICE";
        }
    }
}
