/*
 * Runs the sign-up agreement screen. On Start it localizes the labels to the system language,
 * shows the arrow markers when the stored "isGearVR" flag is set, and requests the terms-of-use
 * and privacy texts through the shared WWWHelper. Each request polls every 0.01 s until the
 * helper's isUsingHelper flag is false, then claims the helper and posts; the success callback
 * clears the flag, so the second fetch waits for the first. The two agreement toggles move
 * toggleNum up or down, and reaching 2 fades in the confirm button and gives it a BoxCollider.
 * Each panel switch disables the current panel's colliders, cross-dissolves, records the new panel
 * and re-enables the target's colliders one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;
using UnityEngine.Events;

public class TermsOfUseManager : MonoBehaviour
{
    public GameObject startPanel;
    public GameObject termsOfUseTextObj;
    string termsOfUseTitle;
    string termsOfUseText;
    public GameObject _termsOfUsePanel;
	public GameObject arrow_0;
    public GameObject personalInfoRegTextObj;
    string personalInfoRegTitle;
    string personalInfoRegText;
    public GameObject _personalInfoRegPanel;
	public GameObject arrow_1;

    public Text registerText;
    public Text termsOfUse_Text;
    public Text agreementMessage_0;
    public Text personalInfoReg_Text;
    public Text agreementMessage_1;
    public Text button_findPassword;
    public Text text_confirm;
    public Text button_login;
    

    public GameObject termsOfUsePanel;
    public GameObject registerPanel;
    public GameObject additionalInfoPanel;
    public GameObject loginPanel;
    public GameObject findPasswordPanel;
    [SerializeField]
    private int toggleNum;
    public GameObject[] agreementToggle;
    public GameObject confirmButton;
    public FadeInOut fadeInOut;
    public LoadingImgCtrl loadingImgCtrl;
    public SoundCtrl soundCtrl;

    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AlertMessageCtrl alertMessageCtrl;
    public WWWHelper helper;
    /// <summary>
    /// Parsed server replies, each read as an array whose first element carries "title" and "data"
    /// keys.
    /// </summary>
    JsonData json_termsOfUse;
    JsonData json_personalInfoReg;
    
    //기어에서 이용약관 리스트 선택시 체크되게끔 하는 bool값
    bool toggle_0 = false;
    bool toggle_1 = false;

    void Start()
    {
        // Replaces any inspector-assigned helper with the singleton; this must happen before
        // InitializeTermsOfUse, whose polling reads helper.
        helper = WWWHelper.Instance;
        LanguageSet();
		if (Load.LoadBool ("isGearVR")) {
			arrow_0.SetActive (true);
			arrow_1.SetActive (true);
		}
        InitializeTermsOfUse();
    }

    public void InitializeTermsOfUse()
    {
        // Both requests are only scheduled here; isUsingHelper lets one post at a time while the
        // other keeps polling until the first successful response clears the flag.
        GetTermsOfUse();
        GetPersonalInfoReg();
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(termsOfUsePanel);
        fadeInOut.CrossDissolve(termsOfUsePanel, startPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(startPanel);
        // The target's colliders come back after the one-second wait inside EnableBoxCollider2D,
        // not at once.
        StartCoroutine(EnableBoxCollider2D(startPanel));
    }

    public void OnClickToggleButton_0()
    {
        soundCtrl.ClickPlay();
        // Turns off the first persistent onValueChanged listener, so setting isOn on the next line
        // does not fire that inspector-wired callback; the count changes only through the explicit
        // call below.
        agreementToggle[0].GetComponent<Toggle>().onValueChanged.SetPersistentListenerState(0, UnityEventCallState.Off);
        // Without Gear VR the click flips the toggle here; with Gear VR the flip happens inside
        // OnCheckAgreeToggle_0 from toggle_0 instead.
        if (!Load.LoadBool("isGearVR")) agreementToggle[0].GetComponent<Toggle>().isOn = !agreementToggle[0].GetComponent<Toggle>().isOn;
        OnCheckAgreeToggle_0();
    }

    public void OnClickToggleButton_1()
    {
        soundCtrl.ClickPlay();
        agreementToggle[1].GetComponent<Toggle>().onValueChanged.SetPersistentListenerState(0, UnityEventCallState.Off);
        if (!Load.LoadBool("isGearVR")) agreementToggle[1].GetComponent<Toggle>().isOn = !agreementToggle[1].GetComponent<Toggle>().isOn;
        OnCheckAgreeToggle_1();
    }

    public void OnCheckAgreeToggle_0()
    {
        // Snapshot of the count before this change, used below to detect a drop from 2.
        int _toggleNum = toggleNum;
        // On Gear VR the new state comes from toggle_0 and alternates on each call: the first call
        // checks the toggle, the next unchecks it.
        if (Load.LoadBool ("isGearVR")) {
			if (toggle_0) {
				agreementToggle [0].GetComponent<Toggle> ().isOn = false;
				toggle_0 = false;
			} else {
				agreementToggle [0].GetComponent<Toggle> ().isOn = true;
				toggle_0 = true;
			}
		}

        // Each call moves the count by exactly one, according to the toggle's state after the
        // flip.
        if (agreementToggle[0].GetComponent<Toggle>().isOn) {
            toggleNum++;
        } else {
            toggleNum--;
        }
        Debug.Log("toggle num: " + toggleNum);

        // Example: toggle 1 is on (count 1) and toggle 0 is checked, so the count becomes 2 and
        // the button fades in. Unchecking either toggle then gives 1 with a snapshot of 2, which
        // takes the fade-out branch.
        if (toggleNum.Equals(2))
        {
            fadeInOut.FadeInForButton(confirmButton, 0.05f);
            // The collider makes the confirm button hit-testable only while both agreements hold;
            // it is a flat 870 by 100 box centred on the button.
            BoxCollider bc = confirmButton.AddComponent<BoxCollider>();
            bc.center = Vector3.zero;
            bc.size = new Vector3(870f, 100f, 0f);
        } else if (_toggleNum.Equals(2) && toggleNum < _toggleNum) {
            fadeInOut.FadeOutForButton(confirmButton, 0.5f, 0.05f);
            // The check is needed because the collider exists only after the count has reached 2.
            if (confirmButton.GetComponent<BoxCollider>() != null) {
                Destroy(confirmButton.GetComponent<BoxCollider>());
            }
        }
    }

    public void OnCheckAgreeToggle_1()
    {
        // Mirrors OnCheckAgreeToggle_0 for the second toggle, tracking its Gear VR state in
        // toggle_1.
        int _toggleNum = toggleNum;
		if (Load.LoadBool ("isGearVR")) {
			if (toggle_1) {
				agreementToggle [1].GetComponent<Toggle> ().isOn = false;
				toggle_1 = false;
			} else {
				agreementToggle [1].GetComponent<Toggle> ().isOn = true;
				toggle_1 = true;
			}
		}
        if (agreementToggle[1].GetComponent<Toggle>().isOn) {
            toggleNum++;
        } else {
            toggleNum--;
        }

        if (toggleNum.Equals(2))
        {
            fadeInOut.FadeInForButton(confirmButton, 0.05f);
            BoxCollider bc = confirmButton.AddComponent<BoxCollider>();
            bc.center = Vector3.zero;
            bc.size = new Vector3(870f, 100f, 0f);
        } else if (_toggleNum.Equals(2) && toggleNum < _toggleNum) {
            fadeInOut.FadeOutForButton(confirmButton, 0.5f, 0.05f);
            if (confirmButton.GetComponent<BoxCollider>() != null) {
                Destroy(confirmButton.GetComponent<BoxCollider>());
            }
        }
    }

    public void OnClickFindPasswordButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(termsOfUsePanel);
        fadeInOut.CrossDissolve(termsOfUsePanel, findPasswordPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(findPasswordPanel);
        StartCoroutine(EnableBoxCollider2D(findPasswordPanel));
    }

    /// <summary>
    /// Leads to the register panel; the button carries a BoxCollider only while toggleNum is 2.
    /// </summary>
    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(termsOfUsePanel);
        fadeInOut.CrossDissolve(termsOfUsePanel, registerPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(registerPanel);
        StartCoroutine(EnableBoxCollider2D(registerPanel));
    }

    public void OnClickLoginButton()
    {
        soundCtrl.ClickPlay();
        DisableBoxCollider2D(termsOfUsePanel);
        fadeInOut.CrossDissolve(termsOfUsePanel, loginPanel, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(loginPanel);
        StartCoroutine(EnableBoxCollider2D(loginPanel));
    }

    #region Terms of use
    void GetTermsOfUse()
    {
		// When offline it stores network_connected as false, shows a localized alert for 3 s, and
		// schedules no request.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Save.SaveBool("network_connected", false);
			string dummyText = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				dummyText = "네트워크가 연결되어 있지 않습니다." + "\n" + "네트워크 상태를 확인해주세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				dummyText = "No network connected." + "\n" + "Network connection needs to be checked.";
			} else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
				dummyText = "无网络连接。" + "\n" + "网络连接需要进行检查。";
			} else {
				dummyText = "No network connected." + "\n" + "Network connection needs to be checked.";
			}

			alertMessageCtrl.ShowAlertMessage(dummyText, 3f, 0.01f);
			return;
		}

		// The spinner starts only here and stops in the privacy callback or in either error
		// branch.
		loadingImgCtrl.RotateLoadingImg();

		InvokeRepeating("SimultaneousUse_termsOfUse", 0f, 0.01f);
    }

	void SimultaneousUse_termsOfUse() {
		// Once the helper is free, this posts the request, marks the helper busy and cancels the
		// repeat, all in one tick, so only one post is made.
		if(helper.isUsingHelper.Equals(false)) {
			UseWWWServer_termsOfUse();
			helper.isUsingHelper = true;

			CancelInvoke("SimultaneousUse_termsOfUse"); 
		}
	}

	void UseWWWServer_termsOfUse() {
		Dictionary<string, string> param = new Dictionary<string, string>();
		string url = "https://www.vrservice.example/vrworld/admin_data.php";

		// Korean sends id "1"; English and every other language send "5".
		if (Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			param.Add("id", "1");
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.English))
		{
			param.Add("id", "5");
		}
		else
		{
			param.Add("id", "5");
		}

		// The callback is attached before posting so it is in place when the response arrives.
		helper.OnHttpRequest += OnHttpRequest_termsOfUse;
		helper.post(100, url, param);
	}

	void OnHttpRequest_termsOfUse(int id, WWW www) {
		// On error the spinner stops and the method returns before any parsing.
		if(www.error != null) {
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			return;
		}

		// The body is parsed as JSON, and "<br>" tags become newlines because the Unity Text does
		// not treat them as breaks.
		json_termsOfUse = JsonMapper.ToObject(www.text);
		Debug.Log (www.text);

		// Releasing the helper here lets the pending privacy-policy poll post its own request.
		helper.isUsingHelper = false;

		termsOfUseTitle = json_termsOfUse[0]["title"].ToString();
		termsOfUseText = json_termsOfUse[0]["data"].ToString();

		termsOfUseTitle = termsOfUseTitle.Replace("<br>", "\n");
		termsOfUseText = termsOfUseText.Replace("<br>", "\n");

		Debug.Log("terms of use title: " + termsOfUseTitle);
		Debug.Log("terms of use data: " + termsOfUseText);

		// Only the body goes into the panel; the title is kept in termsOfUseTitle and logged.
		_termsOfUsePanel.GetComponent<Text>().text = termsOfUseText;
		SetTextPanelSize(_termsOfUsePanel);
	}
    #endregion

    #region Personal Info Registration
    void GetPersonalInfoReg()
    {
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Save.SaveBool("network_connected", false);
			string dummyText = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				dummyText = "네트워크가 연결되어 있지 않습니다." + "\n" + "네트워크 상태를 확인해주세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				dummyText = "No network connected." + "\n" + "Network connection needs to be checked.";
			} else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) {
				dummyText = "无网络连接。" + "\n" + "网络连接需要进行检查。";
			} else {
				dummyText = "No network connected." + "\n" + "Network connection needs to be checked.";
			}

			alertMessageCtrl.ShowAlertMessage(dummyText, 3f, 0.01f);
			return;
		}

		// No spinner is started here; the one started by GetTermsOfUse is stopped in this
		// request's callback.
		InvokeRepeating("SimultaneousUse_personalInfoReg", 0f, 0.01f);
    }

	void SimultaneousUse_personalInfoReg() {
		if(helper.isUsingHelper.Equals(false)) {
			UseWWWServer_personalInfoReg();
			helper.isUsingHelper = true;

			CancelInvoke("SimultaneousUse_personalInfoReg"); 
		}
	}

	void UseWWWServer_personalInfoReg() {
		Dictionary<string, string> param = new Dictionary<string, string>();
		string url = "https://www.vrservice.example/vrworld/admin_data.php";

		// Korean sends id "2"; English and every other language send "6".
		if (Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			param.Add("id", "2");
		}
		else if (Application.systemLanguage.Equals(SystemLanguage.English))
		{
			param.Add("id", "6");
		}
		else
		{
			param.Add("id", "6");
		}

		helper.OnHttpRequest += OnHttpRequest_personalInfoReg;
		helper.post(100, url, param);
	}

	void OnHttpRequest_personalInfoReg(int id, WWW www) {
		if(www.error != null) {
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			return;
		}

		json_personalInfoReg = JsonMapper.ToObject(www.text);
		Debug.Log (www.text);

		helper.isUsingHelper = false;

		personalInfoRegTitle = json_personalInfoReg[0]["title"].ToString();
		personalInfoRegText = json_personalInfoReg[0]["data"].ToString();

		personalInfoRegTitle = personalInfoRegTitle.Replace("<br>", "\n");
		personalInfoRegText = personalInfoRegText.Replace("<br>", "\n");

		Debug.Log("personal info regulation title: " + personalInfoRegTitle);
		Debug.Log("personal info regulation data: " + personalInfoRegText);

		_personalInfoRegPanel.GetComponent<Text>().text = personalInfoRegText;
		SetTextPanelSize(_personalInfoRegPanel);

		// Ends the loading indicator started in GetTermsOfUse once the second text is shown.
		loadingImgCtrl.CancelRotating();
	}
	#endregion

    /// <summary>
    /// Keeps the panel width and sets its height to the Text's preferredHeight plus 10, so a text
    /// needing 1200 units gets a 1210-unit rect for scrolling.
    /// </summary>
    void SetTextPanelSize(GameObject _panel)
    {
        _panel.SetActive(false);

        Text _text = _panel.GetComponent<Text>();
        float scrollPosX = _panel.GetComponent<RectTransform>().rect.width;
        float scrollPosY = _text.preferredHeight;

        _panel.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollPosX, scrollPosY + 10f);

        _panel.SetActive(true);
    }

    /// <summary>
    /// Disables every BoxCollider under the panel and zeroes the ColliderItem counters on the
    /// parent of each edge collider named Collider_L/R/T/B; such a parent must have a ColliderItem.
    /// </summary>
    void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false;

            if( bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B") ) {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // First pass: enables the first two colliders named EnableCollider_V or EnableCollider_H,
        // in the order returned by GetComponentsInChildren.
        yield return new WaitForSeconds(1f);
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        //Collider_H, Collider_V 다시 켜기
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            if( bcs[i].name.Equals("EnableCollider_V") || bcs[i].name.Equals("EnableCollider_H") ) {
                bcs[i].enabled = true;
                enableColliderNum++;
                if( enableColliderNum.Equals(2) ) {
                    break;
                }
            }
        }

        //다른 오브젝트들 체크
        for (int i = 0; i < bcs.Length; i++)
        {
            // Edge colliders reset their parent's counters and are switched off; one without its
            // own ColliderItem then reaches the else branch below and ends enabled.
            if( bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B") ) {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            if( bcs[i].GetComponent<ColliderItem>() != null ) {
                // A collider with a ColliderItem stays disabled unless both counters equal 2; for
                // example H=2 and V=1 leaves it off.
                if( !bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) ) {
                    bcs[i].enabled = false;
                } else if ( bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) ) {
                    bcs[i].enabled = true;
                }
            } else {
                // Colliders without a ColliderItem are always enabled.
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Localizes the fixed labels to Korean, English or Simplified Chinese; every other language
    /// gets the English strings.
    /// </summary>
    void LanguageSet()
    {
        SystemLanguage language = Application.systemLanguage;
        switch (language)
        {
            case SystemLanguage.Korean:
                registerText.text = "신규 가입";
                termsOfUse_Text.text = "VR WORLD 이용약관";
                agreementMessage_0.text = " 이용약관에 동의합니다.";
                personalInfoReg_Text.text = "개인정보보호방침";
                agreementMessage_1.text = " 개인정보보호방침에 동의합니다.";
                button_findPassword.text = "패스워드 찾기";
                text_confirm.text = "다음";
                button_login.text = "로그인";
                break;
            case SystemLanguage.English:
                registerText.text = "SIGN UP";
                termsOfUse_Text.text = "TERMS OF USE";
                agreementMessage_0.text = "  I agree the Terms of Use above.";
                personalInfoReg_Text.text = "PRIVACY POLICY";
                agreementMessage_1.text = "  I agree Privacy Policy above.";
                button_findPassword.text = "Find Password";
                text_confirm.text = "NEXT";
                button_login.text = "Sign in";
                break;
            case SystemLanguage.ChineseSimplified:
                registerText.text = "报名参加";
                termsOfUse_Text.text = "使用条款";
                agreementMessage_0.text = "  我同意上面的使用条款。";
                personalInfoReg_Text.text = "隐私政策";
                agreementMessage_1.text = "  我同意以上的隐私政策。";
                button_findPassword.text = "找回密码";
                text_confirm.text = "下";
                button_login.text = "登录";
                break;
            default:
                registerText.text = "SIGN UP";
                termsOfUse_Text.text = "TERMS OF USE";
                agreementMessage_0.text = "  I agree the Terms of Use above.";
                personalInfoReg_Text.text = "PRIVACY POLICY";
                agreementMessage_1.text = "  I agree Privacy Policy above.";
                button_findPassword.text = "Find Password";
                text_confirm.text = "NEXT";
                button_login.text = "Sign in";
                break;
        }
    }
}
