/*
 * Handles the find-password panel. The confirm button checks the name field, the email field and
 * network reachability. It then polls every 0.01 s until the shared WWWHelper is free, posts the
 * name and email, and turns the reply into an alert or a move to the login panel. Panel moves and
 * keyboard opening follow one pattern: disable this panel's colliders, fade, record the current
 * panel, and re-enable the target's colliders after a second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

// 패스워드 찾기 창 (로그인, 신규가입, 약관 창에서 열림): 이름과 이메일을 넣고 확인하면 가입된 계정인지 묻는다.
// member_find_password.php : POST name, email -> "정상"(가입한 이메일로 패스워드 안내) / "없는 계정"
public class FindPasswordManager : MonoBehaviour {

	public GameObject startPanel, termsOfUsePanel, loginPanel, findPasswordPanel, keyboardPanel_public; // 각각의 아랫단 패널

	public InputField name_InputField, email_InputField; // 이름, 이메일 인풋필드
	public GameObject name_alertMessage, email_alertMessage; // 이름, 이메일 에러메세지

	public FadeInOut fadeInOut;
	public LoadingImgCtrl loadingImgCtrl;
	public TermsOfUseManager termsOfUseManager;
	public SoundCtrl soundCtrl;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AlertMessageCtrl alertMessageCtrl;

	public WWWHelper helper;

	// 패스워드 찾기 창에서 첫화면으로
	public void OnClickCloseButton() {
		soundCtrl.ClickPlay();
		ChangePanel(startPanel);
		name_InputField.text = string.Empty;
		email_InputField.text = string.Empty;
	}

	public void OnClickNameInputField() {
		OpenKeyboard(name_InputField);
	}

	public void OnClickEmailInputField() {
		OpenKeyboard(email_InputField);
	}

	// 신규가입 버튼: 사용약관동의 창으로
	public void OnClickRegisterButton() {
		soundCtrl.ClickPlay();
		ChangePanel(termsOfUsePanel);
		termsOfUseManager.InitializeTermsOfUse();
	}

	public void OnClickLoginButton() {
		soundCtrl.ClickPlay();
		ChangePanel(loginPanel);
	}

	// 확인 버튼: 입력 확인 뒤 서버에 계정 확인
	public void OnClickConfirmButton() {
		soundCtrl.ClickPlay();

		if (name_InputField.text.Equals(string.Empty)) {
			ShowInputAlert(name_alertMessage, Message("이름을 입력하세요.", "Input your full name.", "输入您的全名。"));
		} else if (email_InputField.text.Equals(string.Empty) || !email_InputField.text.Contains("@") || !email_InputField.text.Contains(".")) {
			ShowInputAlert(email_alertMessage, Message("이메일을 입력해주세요.", "Input your email address.", "输入您的电子邮件地址"));
		} else if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
			// Offline is detected before any request is made, and network_connected is saved as
			// false.
			Save.SaveBool("network_connected", false);
			alertMessageCtrl.ShowAlertMessage(Message("네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.",
				"No network connected.\nNetwork connection needs to be checked.", "无网络连接。\n网络连接需要进行检查。"), 3f, 0.01f);
		} else {
			// Instance creates a persistent helper if none exists, so helper is never null after
			// this line.
			helper = WWWHelper.Instance;
			loadingImgCtrl.RotateLoadingImg();
			// Polling starts at once and repeats every 0.01 s, while the loading image keeps
			// spinning.
			InvokeRepeating("SimultaneousUse_findPassword", 0f, 0.01f);
		}
	}

	void SimultaneousUse_findPassword() {
		if (!helper.isUsingHelper) {
			UseWWWServer_findPassword();
			helper.isUsingHelper = true;
			// CancelInvoke removes every pending poll of this name, so repeated confirm presses
			// while waiting still produce a single post.
			CancelInvoke("SimultaneousUse_findPassword");
		}
	}

	void UseWWWServer_findPassword() {
		string url = "https://www.vrservice.example/vrworld/member_find_password.php";

		Dictionary<string, string> post = new Dictionary<string, string>();
		post.Add("name", name_InputField.text);
		post.Add("email", email_InputField.text);

		// The handler is added just before post. WWWHelper delivers a reply only to listeners
		// registered before that request and then drops them, so the handler is never removed
		// here.
		helper.OnHttpRequest += OnHttpRequest_findPassword;
		helper.post(100, url, post);
	}

	void OnHttpRequest_findPassword(int id, WWW www) {
		// The spinner stops on every reply, including failed ones.
		loadingImgCtrl.CancelRotating();
		if (www.error != null) {
			Debug.Log("[Error] " + www.error);
			return;
		}

		Debug.Log(www.text);
		helper.isUsingHelper = false;

		// Replies are matched by substring; a body containing neither marker changes nothing on
		// screen.
		if (www.text.Contains("정상")) {
			alertMessageCtrl.ShowAlertMessage(Message("가입하신 이메일로 패스워드를 보냈습니다.", "Your password has been sent to your email.", "您的密码已发送到您的电子邮件。"), 3f, 0.01f);
			// On success the panel moves to login but the fields keep their text; only the close
			// button clears them.
			ChangePanel(loginPanel);
		} else if (www.text.Contains("없는 계정")) {
			ShowInputAlert(email_alertMessage, Message("없는 계정입니다.", "Account not found", "找不到帐户"));
		}
	}

	/// <summary>
	/// The target becomes the current panel before its colliders return one second later.
	/// </summary>
	void ChangePanel(GameObject _panel) {
		DisableBoxCollider2D(findPasswordPanel);
		fadeInOut.CrossDissolve(findPasswordPanel, _panel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(_panel);
		StartCoroutine(EnableBoxCollider2D(_panel));
	}

	void OpenKeyboard(InputField _inputField) {
		soundCtrl.ClickPlay();
		DisableBoxCollider2D(findPasswordPanel);
		fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
		// The keyboard writes into whichever field opened it; this panel stays visible underneath
		// because it is not faded.
		keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = _inputField;
		StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
	}

	void ShowInputAlert(GameObject _alertMessage, string _message) {
		_alertMessage.GetComponent<Text>().text = _message;
		_alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
		// Reuses the field's alert Text, so a later alert replaces the earlier message.
		fadeInOut.FadeOutAfterSetActive(_alertMessage, 4f, 0.05f);
	}

	/// <summary>
	/// Korean and Chinese system languages get their own text; every other language gets English.
	/// </summary>
	string Message(string ko, string en, string zh) {
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			return ko;
		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
			return zh;
		}
		return en;
	}

	void DisableBoxCollider2D(GameObject _panel) {
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		for (int i = 0; i < bcs.Length; i++) {
			bcs[i].enabled = false;

			string n = bcs[i].name;
			if (n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B")) {
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}

	IEnumerator EnableBoxCollider2D(GameObject _panel) {
		yield return new WaitForSeconds(1f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

		int enableColliderNum = 0;
		for (int i = 0; i < bcs.Length; i++) {
			string n = bcs[i].name;
			if (n.Equals("EnableCollider_V") || n.Equals("EnableCollider_H")) {
				bcs[i].enabled = true;
				enableColliderNum++;
				if (enableColliderNum.Equals(2)) {
					break;
				}
			}
		}

		for (int i = 0; i < bcs.Length; i++) {
			string n = bcs[i].name;
			if (n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B")) {
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				bcs[i].enabled = false;
			}

			if (bcs[i].GetComponent<ColliderItem>() != null) {
				bcs[i].enabled = bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) && bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2);
			} else {
				bcs[i].enabled = true;
			}
		}
	}
}
