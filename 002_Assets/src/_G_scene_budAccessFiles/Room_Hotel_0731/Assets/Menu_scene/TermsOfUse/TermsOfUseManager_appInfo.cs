/*
 * Shows the terms-of-use and privacy texts inside the app-info area. Start only localizes the
 * headings and takes the WWWHelper singleton; the downloads begin when InitializeTermsOfUse is
 * called. Each fetch polls until the helper's isUsingHelper flag is false, then claims the helper
 * and posts. Its success callback frees the helper and writes the first record's "data", with
 * "<br>" turned into newlines, into its panel sized to fit. The back button fades this panel out,
 * returns to appInfoPanel and empties both texts, so the next opening shows newly downloaded
 * content.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class TermsOfUseManager_appInfo : MonoBehaviour {
	public FadeInOut fadeInOut;

	string termsOfUseText;
	public GameObject _termsOfUsePanel;
	string personalInfoRegText;
	public GameObject _personalInfoRegPanel;

	JsonData json_termsOfUse;
	JsonData json_personalInfoReg;

	public Text termsOfUseText_title;
	public Text termsOfUse_Text;
	public Text personalInfoRect_Text;

	public LoadingImgCtrl loadingImgCtrl;
	public ObjectMovementCtrl objectMovementCtrl;

	public GameObject appInfoPanel;
	public GameObject termsOfUsePanel_appInfo;

	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public SoundCtrl soundCtrl;
	public AlertMessageCtrl alertMessageCtrl;
	public WWWHelper helper;

	/// <summary>
	/// Fade speed passed to FadeOut when leaving this panel.
	/// </summary>
	float fadeSpeed = 0.001f;

	void Start() {
		helper = WWWHelper.Instance;
		LanguageSet();
	}

	public void InitializeTermsOfUse() {
		GetTermsOfUse();
		GetPersonalInfoReg();
	}

	public void OnClickBackButton() {
		Debug.Log("back button");
		soundCtrl.ClickPlay();
		// Colliders are disabled before the fade and the app-info panel's colliders return after
		// the one-second wait in EnableBoxCollider2D, so nothing is hit-testable mid-transition.
		DisableBoxCollider2D(termsOfUsePanel_appInfo);
		fadeInOut.FadeOut(termsOfUsePanel_appInfo, fadeSpeed);
		currentPanelDistinguisher.CurrentPanelIs(appInfoPanel);
		StartCoroutine(EnableBoxCollider2D(appInfoPanel));

		//Set text attribute to Empty.
		_termsOfUsePanel.GetComponent<Text>().text = string.Empty;
		_personalInfoRegPanel.GetComponent<Text>().text = string.Empty;
	}

	#region Terms Of Use
	void GetTermsOfUse() {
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

		InvokeRepeating("SimultaneousUse_termsOfUse", 0f, 0.01f);
	}

	void SimultaneousUse_termsOfUse() {
		// Cancels the repeat first, then posts and marks the helper busy, all within one tick, so
		// only one post is made.
		if(helper.isUsingHelper.Equals(false)) {
			CancelInvoke("SimultaneousUse_termsOfUse"); 
			UseWWWServer_termsOfUse();
			helper.isUsingHelper = true;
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

		// The handler is attached before posting so it receives this response.
		helper.OnHttpRequest += OnHttpRequest_termsOfUse;
		helper.post(100, url, param);
	}

	void OnHttpRequest_termsOfUse(int id, WWW www) {
		// On error nothing is written, so the panel keeps its current text, which is empty after a
		// back press.
		if(www.error != null) {
			Debug.Log("[Error] " + www.error);
			return;
		}

		json_termsOfUse = JsonMapper.ToObject(www.text);
		Debug.Log (www.text);

		// Clearing the flag lets the other pending fetch claim the helper.
		helper.isUsingHelper = false;

		// Only the first element's "data" field is shown; the title is not read here.
		termsOfUseText = json_termsOfUse[0]["data"].ToString();

		termsOfUseText = termsOfUseText.Replace("<br>", "\n");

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

		// Scheduled alongside the terms fetch; it posts only after the helper is released.
		InvokeRepeating("SimultaneousUse_personalInfoReg", 0f, 0.01f);
	}

	void SimultaneousUse_personalInfoReg() {
		if(helper.isUsingHelper.Equals(false)) {
			CancelInvoke("SimultaneousUse_personalInfoReg");
			UseWWWServer_personalInfoReg();
			helper.isUsingHelper = true;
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
			Debug.Log("[Error] " + www.error);
			return;
		}

		json_personalInfoReg = JsonMapper.ToObject(www.text);
		Debug.Log (www.text);

		helper.isUsingHelper = false;

		personalInfoRegText = json_personalInfoReg[0]["data"].ToString();

		personalInfoRegText = personalInfoRegText.Replace("<br>", "\n");

		_personalInfoRegPanel.GetComponent<Text>().text = personalInfoRegText;
		SetTextPanelSize(_personalInfoRegPanel);
	}
	#endregion

	/// <summary>
	/// Keeps the width and sets the height to preferredHeight plus 10; for example, 800 becomes
	/// 810.
	/// </summary>
	void SetTextPanelSize(GameObject _panel) {
		_panel.SetActive(false);

		Text _text = _panel.GetComponent<Text>();
		float scrollPosX = _panel.GetComponent<RectTransform>().rect.width;
		float scrollPosY = _text.preferredHeight;

		_panel.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollPosX, scrollPosY + 10f);

		_panel.SetActive(true);
	}

	/// <summary>
	/// Disables every BoxCollider under the panel and zeroes the parent ColliderItem counters of
	/// the Collider_L/R/T/B edge colliders; each such parent must carry a ColliderItem.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel) {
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
		yield return new WaitForSeconds(1f);

		// After one second it enables the first two EnableCollider_V/H colliders. It then disables
		// the edge colliders and enables a ColliderItem collider only when both of its counters
		// equal 2. Colliders without their own ColliderItem are enabled.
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
			if( bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B") ) {
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				bcs[i].enabled = false;
			}

			if( bcs[i].GetComponent<ColliderItem>() != null ) {
				if( !bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) ) {
					bcs[i].enabled = false;
				} else if ( bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2) ) {
					bcs[i].enabled = true;
				}
			} else {
				bcs[i].enabled = true;
			}
		}
	}

	/// <summary>
	/// Localizes the headings to Korean, English or Simplified Chinese; all other languages fall
	/// back to English.
	/// </summary>
	void LanguageSet() {
		SystemLanguage language = Application.systemLanguage;
		switch (language)
		{
		case SystemLanguage.Korean:
			termsOfUseText_title.text = "이용약관 및 개인정보처리방침";
			termsOfUse_Text.text = "VR WORLD 이용약관";
			personalInfoRect_Text.text = "개인정보보호방침";
			break;
		case SystemLanguage.English:
			termsOfUseText_title.text = "TERMS OF USE";
			termsOfUse_Text.text = "VR WORLD Terms of Use";
			personalInfoRect_Text.text = "Privacy Policy";
			break;
		case SystemLanguage.ChineseSimplified:
			termsOfUseText_title.text = "使用条款";
			termsOfUse_Text.text = "VR世界使用条款";
			personalInfoRect_Text.text = "隐私政策";
			break;
		default:
			termsOfUseText_title.text = "TERMS OF USE";
			termsOfUse_Text.text = "VR WORLD Terms of Use";
			personalInfoRect_Text.text = "Privacy Policy";
			break;
		}
	}
}
