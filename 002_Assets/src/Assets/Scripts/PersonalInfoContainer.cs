/*
 * Registers a user, logs in and loads the member profile through the shared WWWHelper, one request
 * at a time. Each public entry point first checks network reachability, then polls every 0.01 s
 * until the helper's isUsingHelper flag is clear. It then claims the flag, posts form fields and
 * subscribes a response handler that parses the reply text. A successful registration schedules
 * LogIn, and a successful login calls GetMemberInfo, so the three requests chain. The login and
 * profile handlers store results with Save.SaveString and read them back with Load.LoadString.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class PersonalInfoContainer : MonoBehaviour {
	public FadeInOut fadeInOut;
	public GameObject startPanel;
	/// <summary>
	/// Register and LogIn read these values when they build the POST body, so they must be set
	/// before those calls run.
	/// </summary>
	public string emailAddress, password, userName, phoneNumber, dateOfBirth, job, sexInfo;
	/// <summary>
	/// Card details are saved only after the member data loads, and only when card_number is
	/// exactly 16 characters long.
	/// </summary>
	public string card_number, card_exp_mm, card_exp_yyyy, card_cvc;
	private LitJson.JsonData json_register;

	public WWWHelper helper;
	public StartCanvasManager startCanvasManager;
	public RegisterManager registerManager;
	public AdditionalInfoManager additionalInfoManager;
	public LoadingImgCtrl loadingImgCtrl;
	public AlertMessageCtrl alertMessageCtrl;

	/// <summary>
	/// Holds the fields of the last member-data reply after it is split on '$'.
	/// </summary>
	string[] myInfos;

	void Start () {
		helper = WWWHelper.Instance;
	}

	#region 회원등록
	/// <summary>
	/// If Application.internetReachability reports no network, this records network_connected as
	/// false, shows a localized alert and sends nothing; otherwise it starts the polling tick.
	/// </summary>
	public void Register() {
		if (Application.internetReachability.Equals (NetworkReachability.NotReachable)) {
			Save.SaveBool ("network_connected", false);

			string alertMsg_str = string.Empty;

			// Korean, English and Simplified Chinese each get their own text; any other system
			// language falls back to the English message.
			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				alertMsg_str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
				break;

			case SystemLanguage.English:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;

			case SystemLanguage.ChineseSimplified:
				alertMsg_str = "无网络连接。\n网络连接需要进行检查。";
				break;

			default:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;
			}
			alertMessageCtrl.ShowAlertMessage (alertMsg_str, 3f, 0.01f);
			return;
		}
		InvokeRepeating ("SimultaneousUse_register", 0f, 0.01f);
	}

	/// <summary>
	/// Polling tick: requests from this class share the helper's isUsingHelper flag, so this waits
	/// until the flag is clear, sends, sets the flag and stops its own repeat. The response handler
	/// clears the flag again.
	/// </summary>
	void SimultaneousUse_register() {
		if (!helper.isUsingHelper) {
			UseWWWServer_register ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_register");
		}
	}

	void UseWWWServer_register() {
		Dictionary<string, string> dic_register = new Dictionary<string, string> ();
		// 회원가입 PHP
		string url_register = "https://www.vrworld.example/vrworld/member_join.php";
		// POST KEY (email, name, password, phone, birth, gender, job)
		dic_register.Add ("email", emailAddress);
		dic_register.Add ("name", userName);
		dic_register.Add ("password", password);
		dic_register.Add ("phone", phoneNumber);
		dic_register.Add ("birth", dateOfBirth);
		dic_register.Add ("gender", sexInfo);
		dic_register.Add ("job", job);

		Debug.Log ("email: " + dic_register ["email"]);
		Debug.Log ("name: " + dic_register ["name"]);
		Debug.Log ("phone: " + dic_register ["phone"]);
		Debug.Log ("birth: " + dic_register ["birth"]);
		Debug.Log ("gender: " + dic_register ["gender"]);
		Debug.Log ("job: " + dic_register ["job"]);

		// The handler is subscribed before posting so the reply reaches OnHttpRequest_register.
		helper.OnHttpRequest += OnHttpRequest_register;
		helper.post (100, url_register, dic_register);
	}

	void OnHttpRequest_register(int id, WWW www) {
		// A transport error stops the spinner and ends handling with only a log entry.
		if (www.error != null) {
			loadingImgCtrl.CancelRotating ();

			Debug.Log ("[Error] " + www.error);
			return;
		}
		Debug.Log (www.text);
		// Success is found by substring: any reply text containing the Korean success word counts,
		// and any other text shows the failure alert.
		if (www.text.Contains ("성공")) {
			string alertMsg_str = string.Empty;

			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				alertMsg_str = "가입에 성공했습니다.";
				break;

			case SystemLanguage.English:
				alertMsg_str = "Registration was successful.";
				break;

			case SystemLanguage.ChineseSimplified:
				alertMsg_str = "注册成功";
				break;

			default:
				alertMsg_str = "Registration was successful.";
				break;
			}
			alertMessageCtrl.ShowAlertMessage (alertMsg_str, 1.5f, 0.01f);
			// After success the start panel fades out, both forms are cleared, and LogIn runs 1.2
			// s later, reading emailAddress and password from this component at that time.
			fadeInOut.FadeOut (startPanel, 0.001f);
			// 회원정보 입력창 클리어
			registerManager.ClearInputFields ();
			additionalInfoManager.ClearInputFields ();
			Invoke ("LogIn", 1.2f);
		} else {
			string alertMsg_str = string.Empty;

			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				alertMsg_str = "가입에 실패했습니다.\n입력한 정보를 다시 확인해주세요.";
				break;

			case SystemLanguage.English:
				alertMsg_str = "Registration failed.\nPlease check info you input.";
				break;

			case SystemLanguage.ChineseSimplified:
				alertMsg_str = "注册失败。\n请检查您输入的信息。";
				break;

			default:
				alertMsg_str = "Registration failed.\nPlease check info you input.";
				break;
			}
			alertMessageCtrl.ShowAlertMessage (alertMsg_str, 3f, 0.01f);
		}
		// On both success and failure replies this frees the helper for the next queued request
		// and stops the spinner.
		helper.isUsingHelper = false;
		loadingImgCtrl.CancelRotating ();
	}
	#endregion


	#region 로그인
	/// <summary>
	/// Uses the same reachability guard and polling as Register, but for the login request.
	/// </summary>
	public void LogIn() {
		if (Application.internetReachability.Equals (NetworkReachability.NotReachable)) {
			Save.SaveBool ("network_connected", false);

			string alertMsg_str = string.Empty;

			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				alertMsg_str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
				break;

			case SystemLanguage.English:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;

			case SystemLanguage.ChineseSimplified:
				alertMsg_str = "无网络连接。\n网络连接需要进行检查。";
				break;

			default:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;
			}
			alertMessageCtrl.ShowAlertMessage (alertMsg_str, 3f, 0.01f);
			return;
		}
		InvokeRepeating ("SimultaneousUse_logIn", 0f, 0.01f);
	}

	void SimultaneousUse_logIn() {
		if (!helper.isUsingHelper) {
			UseWWWServer_logIn ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_logIn");
		}
	}

	void UseWWWServer_logIn() {
		Dictionary<string, string> dic_logIn = new Dictionary<string, string> ();
		// 로그인 PHP
		string url_logIn = "https://www.vrworld.example/vrworld/member_login.php";
		// POST KEY (email, password)
		dic_logIn.Add ("email", emailAddress);
		dic_logIn.Add ("password", password);
		helper.OnHttpRequest += OnHttpRequest_logIn;
		helper.post (100, url_logIn, dic_logIn);
	}

	void OnHttpRequest_logIn(int id, WWW www) {
		if (www.error != null) {
			loadingImgCtrl.CancelRotating ();

			Debug.Log ("[Error] " + www.error);
			return;
		}
		string tempStr = www.text;
		Debug.Log (www.text);

		// The flag is freed before parsing, so the member-data poll started by GetMemberInfo below
		// can claim the helper on its first tick.
		helper.isUsingHelper = false;
		if (tempStr.Contains ("성공")) {
			char sp = ':';
			// The member id is the text between the first ':' and the next ','. For example, a
			// reply whose text after the first colon is "42,rest" saves "42". The reply must
			// contain at least one ':'.
			string[] tmpArr = tempStr.Split (sp);
			char sp1 = ',';
			string[] tmpArr1 = tmpArr [1].Split (sp1);
			Save.SaveString ("member_id", tmpArr1[0]);
			Save.SaveString ("password", password);
			Debug.Log ("member id: " + tmpArr1[0]);
			GetMemberInfo ();
		}
	}
	#endregion


	#region 회원정보 불러오기
	/// <summary>
	/// Uses the same guard and polling; the request body uses the member_id saved by the login
	/// handler, so a login must have succeeded first.
	/// </summary>
	public void GetMemberInfo() {
		if (Application.internetReachability.Equals (NetworkReachability.NotReachable)) {
			Save.SaveBool ("network_connected", false);

			string alertMsg_str = string.Empty;

			switch (Application.systemLanguage) {
			case SystemLanguage.Korean:
				alertMsg_str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
				break;

			case SystemLanguage.English:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;

			case SystemLanguage.ChineseSimplified:
				alertMsg_str = "无网络连接。\n网络连接需要进行检查。";
				break;

			default:
				alertMsg_str = "No network connected.\nNetwork connection needs to be checked.";
				break;
			}
			alertMessageCtrl.ShowAlertMessage (alertMsg_str, 3f, 0.01f);
			return;
		}
		// Re-reads the singleton before polling, so the tick checks the flag on
		// WWWHelper.Instance.
		helper = WWWHelper.Instance;

		InvokeRepeating ("SimultaneousUse_memberInfo", 0f, 0.01f);
	}

	void SimultaneousUse_memberInfo() {
		if (!helper.isUsingHelper) {
			UseWWWServer_memberInfo ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_memberInfo");
		}
	}

	//// 회원 정보
	void UseWWWServer_memberInfo() {
		string url = "https://www.vrworld.example/vrworld/member_data.php";

		Dictionary<string, string> post_memberInfo = new Dictionary<string, string>();
		post_memberInfo.Add ("member_id", Load.LoadString ("member_id"));
		helper.OnHttpRequest += OnHttpRequest_memberInfo;
		helper.post (100, url, post_memberInfo);
	}

	void OnHttpRequest_memberInfo(int id, WWW www) {
		if (www.error != null) {
			loadingImgCtrl.CancelRotating ();

			Debug.Log ("[Error] " + www.error);
			return;
		}

		Debug.Log (www.text);
		helper.isUsingHelper = false;
		char sp = '$';
		// The reply is '$'-separated with the status in index 0. Because index 10 is read, at
		// least eleven fields are needed.
		myInfos = www.text.Split (sp);
		if (myInfos [0].Contains ("정상")) {
			// Field positions are fixed: 2 email, 3 name, 5 birth, 7 recent access, 8 gender, 10
			// phone. Indices 1, 4, 6 and 9 are not stored.
			Save.SaveString ("email", myInfos [2]);
			Save.SaveString ("name", myInfos [3]);
			Save.SaveString ("phone", myInfos [10]);
			Save.SaveString ("birth", myInfos [5]);
			Save.SaveString ("gender", myInfos [8]);
			Save.SaveString ("recentAccess", myInfos [7]);


			Debug.Log ("이메일: " + Load.LoadString ("email"));
			Debug.Log ("이름: " + Load.LoadString ("name"));
			Debug.Log ("휴대폰번호: " + Load.LoadString ("phone"));
			Debug.Log ("생년월일: " + Load.LoadString ("birth"));
			Debug.Log ("성별: " + Load.LoadString ("gender"));

			// A 15- or 19-character number is skipped. A 16-character one is stored as a
			// four-element array under "card" plus the member id, e.g. "card42".
			if (card_number.Length.Equals (16)) {
				string[] cid = new string[] { card_number, card_exp_mm, card_exp_yyyy, card_cvc };
				Save.SaveStringArray ("card" + Load.LoadString ("member_id"), cid);
			}

			// Tags the push-notification user with the same stored values.
			OneSignal.SendTag ("member_id", Load.LoadString ("member_id"));
			OneSignal.SendTag ("email", Load.LoadString ("email"));
			OneSignal.SendTag ("phone", Load.LoadString ("phone"));
			OneSignal.SendTag ("birth", Load.LoadString ("birth"));
			OneSignal.SendTag ("gender", Load.LoadString ("gender"));

			// Only a reply with the expected status text reaches this point.
			loadingImgCtrl.CancelRotating ();
			startCanvasManager.StartFunc ();
		}
	}
	#endregion

}
