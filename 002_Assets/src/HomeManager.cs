/*
 * Drives the home screen menu. At startup it localizes the button labels by system language, picks
 * the cursor object from the saved "isGearVR" flag, sizes two item colliders to the screen width,
 * and restores the saved mute state. Button handlers play a click sound and then do one of these:
 * open an overlay panel, switch the content tab, load another scene, or toggle mute, camera mode
 * or cursor visibility, saving the choice through Save. Opening a panel always follows the same
 * order: disable every BoxCollider under mainPanel, fade the new panel in, report it to
 * currentPanelDistinguisher, then re-enable its colliders in a coroutine one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class HomeManager : MonoBehaviour
{
    public FadeInOut fadeInOut;
    public ObjectMovementCtrl objectMovementCtrl;

    public GameObject mainPanel;
    public GameObject settingsPanel; // 세팅바
    public GameObject filterPanel;	// 정렬바
    public GameObject searchPanel; // 검색바

    public GameObject soundButton;	// 사운드 버튼
    public GameObject shopButton; // 샵 버튼
    public GameObject myVRButton; // 마이 VR 버튼
    public GameObject buttonBackground; // 버튼 배경
    public GameObject filterButton; // 정렬 버튼

    public Text settingsButtonText;
    public Text soundButtonText;
    public Text myFileButtonText;
    public Text shopButtonText;
    public Text myVRButtonText;
    public Text filterButtonText;
    public Text searchButtonText;
    public Text modeChangeButtonText;

    public GameObject[] arrows;
    public BoxCollider moreItemCollider;
    public BoxCollider showItemCollider;

    public GameObject helpMask;
    public GameObject help_1_touch;
    public GameObject help_1_hmd;
    /// <summary>
    /// Mirrors the saved "isMute" flag. Start sets it, and OnClickSoundButton flips it and saves
    /// each new value straight away.
    /// </summary>
    private bool isMute;

    public GameObject upperCursorOnOffButton;
    public GameObject upperCursorOnOffText;

    /// <summary>
    /// Start overwrites the inspector value with cursor_gearVR or cursor_fibrum, so the cursor
    /// toggle acts only on the object chosen there.
    /// </summary>
    public GameObject cursor;
    public GameObject cursor_fibrum;
    public GameObject cursor_gearVR;

    public ModeChange modeChange;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AddItemContentsList addItemContentsList;
    public AlertMessageCtrl alertMessageCtrl;


    /// <summary>
    /// Fade step handed to fadeInOut.FadeIn and FadeInAndSetDeactivePreviousObj when an overlay
    /// panel opens.
    /// </summary>
    float fadeSpeed = 0.001f;

    public SoundCtrl soundCtrl;
    /// <summary>
    /// Index 0 is shown while music plays and index 1 while muted.
    /// </summary>
    public Sprite[] soundSprites = new Sprite[2];

    public MenuTouchManager menuTouchManager;

    /// <summary>
    /// Index 0 is shown while the cursor is visible and index 1 while it is hidden.
    /// </summary>
    public Sprite[] eyeSprites = new Sprite[2];

    /// <summary>
    /// Public mirror of the cursor object's active state, updated in the same branch that activates
    /// or deactivates it.
    /// </summary>
    public bool cursorOn = true;

    // Use this for initialization
    void Start()
    {
        // LanguageSet always writes the "BGM off" form of the sound label, so it must run before
        // the mute branch below, which rewrites the label found under soundButton.
        LanguageSet();

        // OnClickMyFileButton sets this flag just before leaving for LoadScene; deleting it here
        // means it lasts only until this scene starts again.
        Save.Delete("isMyFile");

        // The saved flag selects which of the two cursor objects every later cursor toggle
        // controls.
        if (Load.LoadBool("isGearVR"))
        {
            cursor = cursor_gearVR;
        }
        else
        {
            cursor = cursor_fibrum;
        }

        // 아이템 콜라이더 사이즈 수동으로 설정
        SetItemColliderSize();

        // The label names the action the button would take next: while muted it reads "On",
        // otherwise "Off". Any language other than Korean, English or Simplified Chinese falls
        // back to English.
        if (Load.LoadBool("isMute"))
        {
            string muteText = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                muteText = "BGM 켜기";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                muteText = "BGM On";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                muteText = "BGM 上";
            }
            else
            {
                muteText = "BGM On";
            }
            // The Text is looked up by the child name "SoundButtonText" each time, so renaming
            // that child makes this line throw.
            soundButton.transform.FindChild("SoundButtonText").GetComponent<Text>().text = muteText;
            isMute = true;
            soundButton.GetComponent<Image>().sprite = soundSprites[1];
            soundCtrl.Mute();
        }
        else
        {
            isMute = false;
            soundButton.GetComponent<Image>().sprite = soundSprites[0];
            soundCtrl.Unmute();
            string muteText = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                muteText = "BGM 끄기";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                muteText = "BGM Off";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                muteText = "BGM 离";
            }
            else
            {
                muteText = "BGM Off";
            }
            soundButton.transform.FindChild("SoundButtonText").GetComponent<Text>().text = muteText;
        }
    }

    // 설정 버튼
    public void OnClickSettingsButton()
    {
        soundCtrl.ClickPlay();

        // Switches off every collider under mainPanel, and resets item edge counters, before the
        // overlay fades in. mainPanel itself stays active behind the overlay.
        DisableBoxCollider2D(mainPanel);

        fadeInOut.FadeIn(settingsPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(settingsPanel);

        // settingsPanel's colliders come back only after the coroutine's one-second wait. Clicking
        // again within that second starts a second coroutine on the same panel.
        StartCoroutine(EnableBoxCollider2D(settingsPanel));
    }

    // 사운드 on-off 버튼
    public void OnClickSoundButton()
    {

        // Each branch saves the new state, swaps the sprite and sets the label to the opposite
        // action. The click sound plays after Unmute in one branch and before Mute in the other.
        if (isMute)
        {
            isMute = false;
            Save.SaveBool("isMute", isMute);
            soundButton.GetComponent<Image>().sprite = soundSprites[0];
            soundCtrl.Unmute();
            string muteText = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                muteText = "BGM 끄기";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                muteText = "BGM Off";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                muteText = "BGM 离";
            }
            else
            {
                muteText = "BGM Off";
            }
            soundButton.transform.FindChild("SoundButtonText").GetComponent<Text>().text = muteText;
            soundCtrl.ClickPlay();
        }
        else
        {
            soundCtrl.ClickPlay();
            string muteText = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                muteText = "BGM 켜기";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                muteText = "BGM On";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                muteText = "BGM 上";
            }
            else
            {
                muteText = "BGM On";
            }
            soundButton.transform.FindChild("SoundButtonText").GetComponent<Text>().text = muteText;
            isMute = true;
            Save.SaveBool("isMute", isMute);
            soundButton.GetComponent<Image>().sprite = soundSprites[1];
            soundCtrl.Mute();
        }
    }

    // 내 파일 버튼
    public void OnClickMyFileButton()
    {
        soundCtrl.ClickPlay();
        // Starts a faded load of "LoadScene" through black, then saves "isMyFile" as true; Start
        // deletes that flag when this scene starts.
        AutoFade.LoadLevel("LoadScene", 0.3F, 0.5F, Color.black);
        Save.SaveBool("isMyFile", true);
    }

    // 샵 버튼
    public void OnClickShopButton()
    {
        soundCtrl.ClickPlay();

        // The shop tab (tab 0) is the only tab that enables the filter button and fades it in;
        // OnClickMyVRButton disables and fades it out again.
        filterButton.GetComponent<Button>().enabled = true;
        filterButton.GetComponent<BoxCollider>().enabled = true;
        fadeInOut.FadeInForButton(filterButton, 0.01F);
        addItemContentsList.tab = 0;
        addItemContentsList.GetCurationList("1", string.Empty);
        // Slides buttonBackground to the chosen tab button's local position to mark the active
        // tab.
        objectMovementCtrl.Move2dObject(buttonBackground, shopButton.GetComponent<RectTransform>().localPosition);
    }

    // 마이 VR 버튼
    public void OnClickMyVRButton()
    {
        soundCtrl.ClickPlay();

        // Both the Button and its BoxCollider are disabled before the fade-out begins, so the
        // filter button stops reacting at once rather than when it has faded.
        filterButton.GetComponent<Button>().enabled = false;
        filterButton.GetComponent<BoxCollider>().enabled = false;
        fadeInOut.FadeOutForButton(filterButton, 0.5F, 0.01F);
        addItemContentsList.tab = 1;
        addItemContentsList.GetMyContentsList();
        objectMovementCtrl.Move2dObject(buttonBackground, myVRButton.GetComponent<RectTransform>().localPosition);
    }

    // 정렬 버튼
    public void OnClickFilterButton()
    {
        soundCtrl.ClickPlay();

        // Follows the same disable, fade-in, register and delayed-enable order as the settings
        // panel.
        DisableBoxCollider2D(mainPanel);

        fadeInOut.FadeIn(filterPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(filterPanel);

        StartCoroutine(EnableBoxCollider2D(filterPanel));
    }

    // 검색버튼
    public void OnClickSearchButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(mainPanel);

        // Unlike the settings and filter panels, mainPanel is passed as the previous object and is
        // also deactivated right away, so the search panel replaces the main panel instead of
        // covering it.
        fadeInOut.FadeInAndSetDeactivePreviousObj(searchPanel, mainPanel, fadeSpeed);
        mainPanel.SetActive(false);
        currentPanelDistinguisher.CurrentPanelIs(searchPanel);

        StartCoroutine(EnableBoxCollider2D(searchPanel));
    }

    public void OnClickModeChangeButton()
    {
        soundCtrl.ClickPlay();

        // On GearVR this only shows a 3-second alert, and the camera mode is left unchanged.
        if (Load.LoadBool("isGearVR"))
        {
            string comment = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                comment = "기어VR에서는 지원하지 않습니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                comment = "Unavailable on GearVR";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                comment = "GearVR上不可用";
            }
            else
            {
                comment = "Unavailable on GearVR";
            }
            alertMessageCtrl.ShowAlertMessage(comment, 3.0F, 0.01F);
        }
        else
        {
            // camMode is saved as the mode being switched to before ChangeMode runs: "Nat" saves 2
            // and "VR" saves 1. The magnet sensor is turned off for 2 and on for 1, but only when
            // "select_option" is saved as true. Any other state logs a message and saves nothing,
            // yet ChangeMode still runs.
            switch (modeChange.curState)
            {
                case "Nat":
                    Save.SaveInt("camMode", 2);
                    if (Load.LoadBool("select_option"))
                        CardboardMagnetSensor.SetEnabled(false);
                    break;
                case "VR":
                    Save.SaveInt("camMode", 1);
                    if (Load.LoadBool("select_option"))
                        CardboardMagnetSensor.SetEnabled(true);
                    break;
                default:
                    Debug.Log("HomeManager에서 모드변경 초기화 에러");
                    break;
            }

            modeChange.ChangeMode();


            // Rewrites the text of the "MenuText" child under menuButtons[0] from the camMode just
            // saved: 1 gives the HMD label and 2 gives the Touch label. Any other value leaves the
            // text unchanged.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    if (Load.LoadInt("camMode").Equals(1))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "HMD VR\n모드";
                    }
                    else if (Load.LoadInt("camMode").Equals(2))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "터치 VR\n모드";
                    }
                    break;
                case SystemLanguage.English:
                    if (Load.LoadInt("camMode").Equals(1))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "HMD VR\nMode";
                    }
                    else if (Load.LoadInt("camMode").Equals(2))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "Touch VR\nMode";
                    }
                    break;
                case SystemLanguage.ChineseSimplified:
                    if (Load.LoadInt("camMode").Equals(1))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "HMD VR\n模式";
                    }
                    else if (Load.LoadInt("camMode").Equals(2))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "触摸 VR\n模式";
                    }
                    break;
                default:
                    if (Load.LoadInt("camMode").Equals(1))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "HMD VR\nMode";
                    }
                    else if (Load.LoadInt("camMode").Equals(2))
                    {
                        menuTouchManager.menuButtons[0].transform.FindChild("MenuText").GetComponent<Text>().text = "Touch VR\nMode";
                    }
                    break;
            }

            // Example: from "Nat", camMode becomes 2, so activeHelpPanel is true, help_1_hmd is
            // shown and help_1_touch is hidden. camMode 1, or any other value, shows help_1_touch
            // instead.
            bool activeHelpPanel = false;
            if (Load.LoadInt("camMode").Equals(1))
            {
                activeHelpPanel = false;
            }
            else if (Load.LoadInt("camMode").Equals(2))
            {
                activeHelpPanel = true;
            }
            help_1_touch.SetActive(!activeHelpPanel);
            help_1_hmd.SetActive(activeHelpPanel);
        }
    }

    /// <summary>
    /// Calls ChangeMode directly. It has no GearVR check and does not save camMode, update the menu
    /// label or switch the help panels.
    /// </summary>
    public void OnClickUpperModeChangeButton()
    {
        soundCtrl.ClickPlay();
        modeChange.ChangeMode();
    }

    public void OnClickUpperCursorOnOffButton()
    {
        soundCtrl.ClickPlay();

        // a[0] becomes the button's new label, naming the next action, and a[1] is the alert shown
        // for 2 seconds.
        string[] a = new string[2];
        // The branch depends on the cursor object's actual active state, not on cursorOn; cursorOn
        // is then set to match it.
        if (cursor.activeSelf)
        {
            cursor.SetActive(false);
            cursorOn = false;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                a[0] = "커서 활성화";
                a[1] = "커서를 끕니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                a[0] = "Cursor on";
                a[1] = "Turn cursor off.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                a[0] = "光标";
                a[1] = "关闭光标。";
            }
            else
            {
                a[0] = "Cursor on";
                a[1] = "Turn cursor off.";
            }

            upperCursorOnOffButton.GetComponent<Image>().sprite = eyeSprites[1];
            upperCursorOnOffText.GetComponent<Text>().text = a[0];
            alertMessageCtrl.ShowAlertMessage(a[1], 2.0F, 0.01F);
        }
        else
        {
            cursor.SetActive(true);
            cursorOn = true;

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                a[0] = "커서 비활성화";
                a[1] = "커서를 켭니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                a[0] = "Cursor off";
                a[1] = "Turn cursor on.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                a[0] = "游标关闭";
                a[1] = "打开光标。";
            }
            else
            {
                a[0] = "Cursor off";
                a[1] = "Turn cursor on.";
            }

            upperCursorOnOffButton.GetComponent<Image>().sprite = eyeSprites[0];
            upperCursorOnOffText.GetComponent<Text>().text = a[0];
            alertMessageCtrl.ShowAlertMessage(a[1], 2.0F, 0.01F);
        }
    }

    // 현재 패널의 콜라이더 상태를 disable. 깜빡임 방지 용도.
    void DisableBoxCollider2D(GameObject _panel)
    {
        // Called without includeInactive, GetComponentsInChildren skips colliders on inactive
        // objects but includes disabled ones. Every collider found is disabled. For edge colliders
        // named Collider_L/R/T/B, the parent's ColliderItem counters are reset to 0, so every such
        // parent must have a ColliderItem or this throws.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false;
            String _objName = bcs[i].name;
            // 아이템을 보여주고 있는 상태였다면, 아이템의 스케일도 초기화
            if (_objName.Equals("Collider_L") || _objName.Equals("Collider_R") ||
                _objName.Equals("Collider_T") || _objName.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    // 생성되는 패널의 콜라이더 상태를 늦게 초기화시킴. 1초 뒤에 disable상태였다가 enable로 바뀜. disable 상태였던 "EnableCollider"는 날아감
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // The one-second wait comes first, and the colliders are collected after it, so anything
        // activated under the panel during the wait is included.
        yield return new WaitForSeconds(1.0F);

        // The first pass enables at most two colliders named EnableCollider_V or EnableCollider_H,
        // stopping at the second one it finds.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        int enableColliderNum = 0;

        for (int i = 0; i < bcs.Length; i++)
        {
            String _objName = bcs[i].name;
            if (_objName.Equals("EnableCollider_V") || _objName.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;
                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }


        // The second pass disables edge colliders and resets their parents' counters. A collider
        // on an object with a ColliderItem ends up enabled only when both counters equal 2; for
        // example H=2 and V=1 disables it. Every other collider is enabled.
        for (int i = 0; i < bcs.Length; i++)
        {
            String _objName = bcs[i].name;
            // 아이템을 보여주고 있는 상태였다면, 아이템의 스케일도 초기화
            if (_objName.Equals("Collider_L") || _objName.Equals("Collider_R") ||
                _objName.Equals("Collider_T") || _objName.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;

                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                if (!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) ||
                    !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) ||
                         bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = true;
                }
            }
            else
            {
                bcs[i].enabled = true;
            }
        }
    }

    void SetItemColliderSize()
    {
        // Screen.width / 2 is integer division, so odd widths round down: 1081 gives a width of
        // 540. Both colliders are 700 high and 0 deep.
        moreItemCollider.GetComponent<BoxCollider>().size = new Vector3(Screen.width / 2, 700, 0);
        showItemCollider.GetComponent<BoxCollider>().size = new Vector3(Screen.width, 700, 0);
    }

    #region Language

    // 생성한 객체들에 선택한 언어로 이름 변경
    void LanguageSet()
    {
        // Sets the starting labels. The sound label is always the "off" form and the cursor label
        // the "cursor off" form, which fits music playing and cursorOn starting true. Start
        // corrects the sound label if the saved state is muted.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                settingsButtonText.text = "설정";
                soundButtonText.text = "BGM 끄기";		//켜져있을때: 끄기,꺼져있을 때: 켜기
                myFileButtonText.text = "내 파일";
                shopButtonText.text = "콘텐츠 쇼핑";
                myVRButtonText.text = "내 VR";
                filterButtonText.text = "콘텐츠 정렬";
                searchButtonText.text = "검색";
                upperCursorOnOffText.GetComponent<Text>().text = "커서 비활성화";
                break;
            case SystemLanguage.English:
                settingsButtonText.text = "Settings";
                soundButtonText.text = "BGM Off";
                myFileButtonText.text = "My File";
                shopButtonText.text = "VR STORE";
                myVRButtonText.text = "My VR";
                filterButtonText.text = "Sort by...";
                searchButtonText.text = "Search";
                upperCursorOnOffText.GetComponent<Text>().text = "Cursor Off";
                break;
            case SystemLanguage.ChineseSimplified:
                settingsButtonText.text = "设置";
                soundButtonText.text = "BGM 离";
                myFileButtonText.text = "我的档案";
                shopButtonText.text = "VR 商店";
                myVRButtonText.text = "我的 VR";
                filterButtonText.text = "排序方式...";
                searchButtonText.text = "搜索";
                upperCursorOnOffText.GetComponent<Text>().text = "光标关闭";
                break;
            default:
                settingsButtonText.text = "Settings";
                soundButtonText.text = "BGM Off";
                myFileButtonText.text = "My File";
                shopButtonText.text = "VR STORE";
                myVRButtonText.text = "My VR";
                filterButtonText.text = "Sort by...";
                searchButtonText.text = "Search";
                upperCursorOnOffText.GetComponent<Text>().text = "Cursor Off";
                break;
        }
    }

    #endregion
}
