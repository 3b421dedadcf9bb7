/*
 * Runs the "my info" panel of a VR menu: it localizes the labels on Start, switches to
 * neighbouring panels (main, settings, keyboards, card, job, delete account, change password),
 * loads the member's data from a server into the fields, and validates and posts edits. Each panel
 * switch follows the same order: disable the current panel's BoxColliders, fade or cross-dissolve,
 * tell currentPanelDistinguisher which panel is current, then re-enable the target's colliders one
 * second later in a coroutine. Both server calls share the WWWHelper singleton. A call polls every
 * 0.01 s until isUsingHelper is false, claims it, and posts. A successful response sets the flag
 * back to false. Accounts whose stored member_id appears in the stored betaMember_id list are
 * stopped with an alert before the phone keyboard, card, job or confirm actions.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Apart from helper, none of the public references below is assigned in this class, so each must
/// be set on the component before the handler that uses it runs.
/// </summary>
public class MyInfoManager : MonoBehaviour {

	public FadeInOut fadeInOut;
	public LoadingImgCtrl loadingImgCtrl;

	public GameObject mainPanel;
	public GameObject settingsPanel;
	public GameObject backgroundPanel;
	public GameObject myInfoPanel;
	public GameObject deleteAccountPanel;
	public GameObject changePasswordPanel;
	public GameObject jobPanel;
	public GameObject cardInfoPanel;
	public GameObject keyboardPanel_public;
	public GameObject numberKeyboardPanel_public;

	public Text personalInfo_Text;
	public Text email_Text;
	public Text cardInfo_Text;
	public Text cardInfo_ButtonText;
	public Text cardInfo_detailExplanation;
	public Text phoneNumber_Text;
	public Text job_Text;
	public Text job_ButtonText;
	public Text button_deleteAccount;
	public Text text_confirm;
	public Text button_changePassword;

	public GameObject upperCursorOnOffButton;
	public GameObject myInfoText;
	/// <summary>
	/// Only its localPosition is read, as the spot MoveText2OriginalPos returns myInfoText to.
	/// </summary>
	public GameObject myInfoText_originalPos;
	public GameObject personalInfo_InputField;
	public GameObject email_InputField;
	public GameObject phoneNumber_InputField;
	public GameObject job_Button;
	/// <summary>
	/// Holds the '$'-split fields of the last member-data response; only indices 0, 2, 3, 5, 8, 9
	/// and 10 are read, so a usable response needs at least 11 fields.
	/// </summary>
	private string[] myInfos;

	public HomeManager homeManager;
	public VR_HomeManager vr_homeManager;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AlertMessageCtrl alertMessageCtrl;
	public SoundCtrl soundCtrl;
	public AddItemJobs addItemJobs;

	/// <summary>
	/// Overwritten with WWWHelper.Instance each time GetMemberInfo or EditMemberInfo runs, so any
	/// value set on the component is replaced before a request.
	/// </summary>
	public WWWHelper helper;

	void Start()
	{
		// Labels are chosen once from Application.systemLanguage at start; nothing here refreshes
		// them later.
		LanguageSet();
	}

	/// <summary>
	/// Returns to the main panel by fading the info panel out, where the back button
	/// cross-dissolves to settings instead.
	/// </summary>
	public void OnClickCloseButton()
	{
		soundCtrl.ClickPlay();
		
		backgroundPanel.SetActive(false);
		mainPanel.SetActive(true);

		// Colliders go off before the fade starts, so the outgoing panel's items stop taking
		// collider hits while it disappears.
		DisableBoxCollider2D(myInfoPanel);
		fadeInOut.FadeOut(myInfoPanel, 0.001f);

		// Puts the title back at its marker position so the next time the panel opens the title
		// starts from the same place.
		MoveText2OriginalPos();
		currentPanelDistinguisher.CurrentPanelIs(mainPanel);
		// The main panel's colliders come back only after the coroutine's one-second wait, so
		// input lands after the transition has had time to run.
		StartCoroutine(EnableBoxCollider2D(mainPanel));
		
	}

	public void OnClickBackButton()
	{
		soundCtrl.ClickPlay();
		
		backgroundPanel.SetActive(false);
		// mainPanel is activated here as in the close handler, even though settingsPanel is the
		// one faded in and marked current.
		mainPanel.SetActive(true);

		DisableBoxCollider2D(myInfoPanel);
		fadeInOut.CrossDissolve(myInfoPanel, settingsPanel, 0.001f);

		MoveText2OriginalPos();
		currentPanelDistinguisher.CurrentPanelIs(settingsPanel);
		StartCoroutine(EnableBoxCollider2D(settingsPanel));
		
	}

	void MoveText2OriginalPos()
	{
		myInfoText.GetComponent<RectTransform>().localPosition = myInfoText_originalPos.GetComponent<RectTransform>().localPosition;
	}

	/// <summary>
	/// Fades the shared text keyboard in over the info panel instead of cross-dissolving, so the
	/// info panel's contents stay in the scene while its colliders are off.
	/// </summary>
	public void OnClickEmailInputField()
	{
		DisableBoxCollider2D( myInfoPanel );
		fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
		// Binds the keyboard to the email InputField, so its keys write straight into that field.
		keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = email_InputField.GetComponent<InputField>();
		StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

		// The upper cursor toggle's collider is turned off here and is not turned back on anywhere
		// in this class.
		upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
	}

	public void OnClickPhoneNumberInputField()
	{
		// Beta-account gate, repeated in four handlers: member_id is compared with each stored
		// beta id, and the first match shows the alert and returns before any panel changes. An
		// empty list skips the loop.
		for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
			if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id") [i])) {
				string _m = string.Empty;
				// Message choice used throughout: Korean, English and Chinese have their own text,
				// and any other system language gets the English text.
				if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
					_m = "베타 계정은 이용하실 수 없습니다.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
					_m = "Not available for beta account.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
					_m = "不适用于测试版帐户。";
				}
				else {
					_m = "Not available for beta account.";
				}
				 
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
				return;
			}
		}

		DisableBoxCollider2D( myInfoPanel );
		// Same flow as the email field, but opens the numeric keyboard and binds it to the phone
		// InputField.
		fadeInOut.FadeIn(numberKeyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(numberKeyboardPanel_public);
		numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = phoneNumber_InputField.GetComponent<InputField>();
		StartCoroutine(EnableBoxCollider2D(numberKeyboardPanel_public));
		
		upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Unlike the phone field handler, the click sound plays before the beta check, so beta users
	/// still hear it.
	/// </summary>
	public void OnClickCardInfoButton()
	{
		soundCtrl.ClickPlay();

		for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
			if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id") [i])) {
				string _m = string.Empty;
				if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
					_m = "베타 계정은 이용하실 수 없습니다.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
					_m = "Not available for beta account.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
					_m = "不适用于测试版帐户。";
				}
				else {
					_m = "Not available for beta account.";
				}
				 
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
				return;
			}
		}

		DisableBoxCollider2D(myInfoPanel);
		fadeInOut.FadeIn(cardInfoPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(cardInfoPanel);
		StartCoroutine(EnableBoxCollider2D(cardInfoPanel));

	}

	public void OnClickJobButton()
	{
		soundCtrl.ClickPlay();

		for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
			if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id") [i])) {
				string _m = string.Empty;
				if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
					_m = "베타 계정은 이용하실 수 없습니다.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
					_m = "Not available for beta account.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
					_m = "不适用于测试版帐户。";
				}
				else {
					_m = "Not available for beta account.";
				}
				 
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
				return;
			}
		}

		DisableBoxCollider2D(myInfoPanel);
		fadeInOut.FadeIn(jobPanel, 0.001f);
		// The job list is requested from addItemJobs while the job panel fades in.
		addItemJobs.GetJobList();
		currentPanelDistinguisher.CurrentPanelIs(jobPanel);
		StartCoroutine(EnableBoxCollider2D(jobPanel));
	}

	/// <summary>
	/// The delete-account and change-password panels replace the info panel with a cross-dissolve,
	/// unlike the card and job panels, which fade in over it.
	/// </summary>
	public void OnClickDeleteAccountButton()
	{
		soundCtrl.ClickPlay();
		
		DisableBoxCollider2D( myInfoPanel );
		fadeInOut.CrossDissolve(myInfoPanel, deleteAccountPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs(deleteAccountPanel);
		StartCoroutine(EnableBoxCollider2D(deleteAccountPanel));
		
	}

	/// <summary>
	/// Checks run in a fixed order: beta gate first, then email, then phone. Only input that passes
	/// all three reaches EditMemberInfo, and each failure shows a single alert.
	/// </summary>
	public void OnClickConfirmButton()
	{
		soundCtrl.ClickPlay();

		for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
			if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id") [i])) {
				string _m = string.Empty;
				if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
					_m = "베타 계정은 이용하실 수 없습니다.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
					_m = "Not available for beta account.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
					_m = "不适用于测试版帐户。";
				}
				else {
					_m = "Not available for beta account.";
				}
				 
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
				return;
			}
		}

		// Only checks that '@' and '.' appear somewhere. "a@b" is rejected for lacking '.',
		// "a.b@c" is accepted, and an empty field fails both the Contains and the Equals tests.
		if (!email_InputField.GetComponent<InputField>().text.Contains("@") || email_InputField.GetComponent<InputField>().text.Equals(string.Empty) || !email_InputField.GetComponent<InputField>().text.Contains(".")) {

			string _m = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				_m = "이메일을 입력해주세요.";
			}
			else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				_m = "Input your email address.";
			}
			else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				_m = "输入您的电子邮件地址";
			}
			else {
				_m = "Input your email address.";
			}

			alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);

		} else if (phoneNumber_InputField.GetComponent<InputField>().text.Length < 8) {

			string _m = string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean)) {
				_m = "휴대폰 번호를 입력해주세요.";
			}
			else if(Application.systemLanguage.Equals(SystemLanguage.English)) {
				_m = "Input your cell phone number.";
			}
			else if(Application.systemLanguage.Equals(SystemLanguage.Chinese)) {
				_m = "输入您的手机号码。";
			}
			else {
				_m = "Input your cell phone number.";
			}
			
			alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);

		} else {

			EditMemberInfo ();

		}

	}

	public void OnClickChangePasswordButton()
	{
		soundCtrl.ClickPlay();

		DisableBoxCollider2D( myInfoPanel );
		fadeInOut.CrossDissolve( myInfoPanel, changePasswordPanel, 0.001f );
		currentPanelDistinguisher.CurrentPanelIs(changePasswordPanel);
		StartCoroutine(EnableBoxCollider2D(changePasswordPanel));
		
	}

	/// <summary>
	/// Offline, it records network_connected as false, shows an alert and sends nothing. Otherwise
	/// it starts the loading spinner and begins polling for the shared helper.
	/// </summary>
	public void GetMemberInfo()
	{
		if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
		{
			Save.SaveBool("network_connected", false);

			string _m = string.Empty;
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				_m = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				_m = "No network connected.\nNetwork connection needs to be checked.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				_m = "无网络连接。\n网络连接需要进行检查。";
			}
			else
			{
				_m = "No network connected.\nNetwork connection needs to be checked.";
			}

			alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
		}
		else
		{
			loadingImgCtrl.RotateLoadingImg();

			helper = WWWHelper.Instance;
			// The poll starts at once and repeats every 0.01 s until SimultaneousUse_memberInfo
			// finds the helper free and cancels itself.
			InvokeRepeating("SimultaneousUse_memberInfo", 0.0f, 0.01f);
		}
	}

	void SimultaneousUse_memberInfo()
	{
		// The request is sent and the flag set within one invoke callback on Unity's main thread,
		// so no other poll can claim the helper in between.
		if (!helper.isUsingHelper)
		{
			UseWWWServer_memberInfo();
			helper.isUsingHelper = true;
			// Cancelling right after claiming makes each GetMemberInfo call send exactly one
			// request.
			CancelInvoke("SimultaneousUse_memberInfo");
		}
	}
	
	void UseWWWServer_memberInfo()
	{
		string URL = "https://www.vrservice.example/vrworld/member_data.php";
		
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		// Only member_id, read from local storage, is sent; the server's reply supplies the rest.
		dictionary.Add("member_id", Load.LoadString("member_id"));
		
		helper.OnHttpRequest += OnHttpRequest_memberInfo;
		
		// 100 is passed as the request id; OnHttpRequest_memberInfo does not read its id argument.
		helper.post(100, URL, dictionary);
	}
	
	void OnHttpRequest_memberInfo(int id, WWW www)
	{
		// On a transport error the spinner stops and the error is logged, and the fields keep
		// whatever they showed before.
		if (www.error != null)
		{
			loadingImgCtrl.CancelRotating();

			Debug.Log("[Error] " + www.error);
		}
		else
		{
			Debug.Log(www.text);
			// Frees the shared helper so a waiting poll in this or another component can claim it.
			helper.isUsingHelper = false;

			char division = '$';
			// Field layout as read below: [0] status, [2] email, [3] name, [5] birth date as
			// yyyyMMdd, [8] gender, [9] job, [10] phone.
			myInfos = www.text.Split(division);

			// The fields are filled only when the status field contains this Korean marker. Any
			// other reply leaves the UI unchanged apart from stopping the spinner.
			if (myInfos[0].Contains("정상"))
			{
				// The Korean gender value is mapped to "M"/"F" in English and to a Chinese
				// character in Chinese. Korean display uses the raw field below, and any other
				// language leaves gender empty.
				string gender = string.Empty;
				if (myInfos[8].Contains("남자"))
				{
					if (Application.systemLanguage.Equals(SystemLanguage.English))
					{
						gender = "M";
					}
					else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
					{
						gender = "男";
					}
				}
				else if (myInfos[8].Contains("여자"))
				{
					if (Application.systemLanguage.Equals(SystemLanguage.English))
					{
						gender = "F";
					}
					else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
					{
						gender = "女";
					}
				}
				else
				{
					gender = string.Empty;
				}

				if (Application.systemLanguage.Equals(SystemLanguage.Korean))
				{
					// Builds "name (gender / birth)". In English, name "A", gender "F" and birth
					// "19900315" show as "A (F / 15 MAR 1990)", while Korean keeps the raw gender
					// and the unformatted "19900315".
					personalInfo_InputField.GetComponent<InputField>().text = myInfos[3] + " (" + myInfos[8] + " / " + myInfos[5] + ")";
				}
				else if (Application.systemLanguage.Equals(SystemLanguage.English))
				{
					personalInfo_InputField.GetComponent<InputField>().text = myInfos[3] + " (" + gender + " / " + SetDateOfBirthForEng(myInfos[5]) + ")";
				}
				else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
				{
					personalInfo_InputField.GetComponent<InputField>().text = myInfos[3] + " (" + gender + " / " + myInfos[5] + ")";
				}
				else
				{
					personalInfo_InputField.GetComponent<InputField>().text = myInfos[3] + " (" + gender + " / " + SetDateOfBirthForEng(myInfos[5]) + ")";
				}
				email_InputField.GetComponent<InputField>().text = myInfos[2];
				phoneNumber_InputField.GetComponent<InputField>().text = myInfos[10];
				// The job button label comes from JobButtonManager.SetJob on the raw job field. An
				// empty job value is then replaced by the localized "select your job" prompt.
				job_Button.transform.FindChild("Job_ButtonText").GetComponent<Text>().text = job_Button.GetComponent<JobButtonManager>().SetJob(myInfos[9]);
				if (myInfos[9].Equals(string.Empty))
				{
					string _m = string.Empty;
					if (Application.systemLanguage.Equals(SystemLanguage.Korean))
					{
						_m = "직업 선택";
					}
					else if (Application.systemLanguage.Equals(SystemLanguage.English))
					{
						_m = "Select your job";
					}
					else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
					{
						_m = "选择你的工作";
					}
					else
					{
						_m = "Select your job";
					}
					job_Button.transform.FindChild("Job_ButtonText").GetComponent<Text>().text = _m;
				}

				// These cached values matter later: EditMemberInfo sends name, birth and gender
				// from this storage, not from the UI.
				Save.SaveString("email", myInfos[2]);
				Save.SaveString("name", myInfos[3]);
				Save.SaveString("phone", myInfos[10]);
				Save.SaveString("birth", myInfos[5]);
				Save.SaveString("gender", myInfos[8]);
				Save.SaveString("job", myInfos[9]);
			}

			// Runs after both a matching and a non-matching status, so the spinner always stops
			// once a reply without a transport error arrives.
			loadingImgCtrl.CancelRotating();
		}
	}

	/// <summary>
	/// Expects at least 8 characters in yyyyMMdd form; a shorter string makes Substring throw
	/// ArgumentOutOfRangeException. "19900315" gives "15 MAR 1990", and an unknown month such as
	/// "13" stays numeric, as in "15 13 1990".
	/// </summary>
	string SetDateOfBirthForEng(string _dob)
	{
		string year = _dob.Substring(0, 4);
		string month = _dob.Substring(4, 2);
		string day = _dob.Substring(6, 2);

		switch (month)
		{
			case "01":
				month = "JAN";
				break;

			case "02":
				month = "FEB";
				break;

			case "03":
				month = "MAR";
				break;

			case "04":
				month = "APR";
				break;

			case "05":
				month = "MAY";
				break;

			case "06":
				month = "JUN";
				break;

			case "07":
				month = "JUL";
				break;

			case "08":
				month = "AUG";
				break;

			case "09":
				month = "SEP";
				break;

			case "10":
				month = "OCT";
				break;

			case "11":
				month = "NOV";
				break;

			case "12":
				month = "DEC";
				break;

			default:
				break;
		}

		return day + " " + month + " " + year;
	}

	/// <summary>
	/// Finds the first category, in the order listed, whose Korean text occurs in _job and returns
	/// its name in the system language. Input that matches no category returns an empty string.
	/// </summary>
	string SetJob(string _job)
	{
		string job = string.Empty;
		if (_job.Contains("관리자, 공학기술자(엔지니어)"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "관리자, 공학기술자(엔지니어)";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Manager, Engineer";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "经理，工程师";
			}
			else
			{
				job = "Manager, Engineer";
			}
		}
		else if (_job.Contains("경영·사무·금융·보험"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "경영·사무·금융·보험";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Business, Office, Finance";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "商业，办公室，财务";
			}
			else
			{
				job = "Business, Office, Finance";
			}
		}
		else if (_job.Contains("교육·연구·법률"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "교육·연구·법률";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Education, Research, Law";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "教育，研究，法律";
			}
			else
			{
				job = "Education, Research, Law";
			}
		}
		else if (_job.Contains("의료·보건·사회복지"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "의료·보건·사회복지";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Medical, Health Care, Social Welfare";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "医疗保健，社会福利";
			}
			else
			{
				job = "Medical, Health Care, Social Welfare";
			}
		}
		else if (_job.Contains("문화·예술·신문방송·디자인·캐드"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "문화·예술·신문방송·디자인·캐드";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Culture, Art, Broadcasting, Design";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "文化，艺术，广播，设计";
			}
			else
			{
				job = "Culture, Art, Broadcasting, Design";
			}
		}
		else if (_job.Contains("영업·판매·TM·고객상담"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "영업·판매·TM·고객상담";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Sales, Customer Service";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "销售，客户服务";
			}
			else
			{
				job = "Sales, Customer Service";
			}
		}
		else if (_job.Contains("미용·여행·숙박·오락·스포츠·음식·경비청소"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "미용·여행·숙박·오락·스포츠·음식·경비청소";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "美容，旅游，旅馆，娱乐，体育，看守";
			}
			else
			{
				job = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
			}
		}
		else if (_job.Contains("무역·물류·운전·운송"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "무역·물류·운전·운송";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Trade, Distribution, Driving, Transportation";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "贸易，分销，驾驶，运输";
			}
			else
			{
				job = "Trade, Distribution, Driving, Transportation";
			}
		}
		else if (_job.Contains("건설·건축·토목·환경·에너지·산업안전"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "건설·건축·토목·환경·에너지·산업안전";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Construction, Environment, Energy, Industrial Safety";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "建筑，环境，能源，工业安全";
			}
			else
			{
				job = "Construction, Environment, Energy, Industrial Safety";
			}
		}
		else if (_job.Contains("기계·금속·재료"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "기계·금속·재료";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Machine, Metal, Raw Material";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "机械，金属，原料";
			}
			else
			{
				job = "Machine, Metal, Raw Material";
			}
		}
		else if (_job.Contains("전기·전자"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "전기·전자";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Electricity";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "电力";
			}
			else
			{
				job = "Electricity";
			}
		}
		else if (_job.Contains("화학·섬유·식품"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "화학·섬유·식품";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Chemistry, Textile, Food";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "化学，纺织，食品";
			}
			else
			{
				job = "Chemistry, Textile, Food";
			}
		}
		else if (_job.Contains("IT·정보통신·웹"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "IT·정보통신·웹";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "IT, Information Communication";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "IT, 信息沟通";
			}
			else
			{
				job = "IT, Information Communication";
			}
		}
		else if (_job.Contains("인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Print, Lumber, Furniture, Paper, Military";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "打印，木材，家具，纸，军事";
			}
			else
			{
				job = "Print, Lumber, Furniture, Paper, Military";
			}
		}
		else if (_job.Contains("생산직·단순노무·경비·청소"))
		{
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				job = "생산직·단순노무·경비·청소";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				job = "Production";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				job = "生产";
			}
			else
			{
				job = "Production";
			}
		}

		return job;
	}

	/// <summary>
	/// Same offline check and helper polling as GetMemberInfo, but leads to the edit request.
	/// </summary>
	public void EditMemberInfo()
	{
		if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
		{
			Save.SaveBool("network_connected", false);

			string _m = string.Empty;
			if (Application.systemLanguage.Equals(SystemLanguage.Korean))
			{
				_m = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.English))
			{
				_m = "No network connected.\nNetwork connection needs to be checked.";
			}
			else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
			{
				_m = "无网络连接。\n网络连接需要进行检查。";
			}
			else
			{
				_m = "No network connected.\nNetwork connection needs to be checked.";
			}

			alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
		}
		else
		{
			loadingImgCtrl.RotateLoadingImg();

			helper = WWWHelper.Instance;
			InvokeRepeating("SimultaneousUse_editMemberInfo", 0.0f, 0.01f);
		}
	}

	void SimultaneousUse_editMemberInfo()
	{
		// Same claim-then-cancel sequence as SimultaneousUse_memberInfo, so only one edit request
		// goes out per call.
		if (!helper.isUsingHelper)
		{
			UseWWWServer_editMemberInfo();
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_editMemberInfo");
		}
	}

	void UseWWWServer_editMemberInfo()
	{
		string URL = "https://www.vrservice.example/vrworld/member_edit.php";
				
		// Mixed sources: email and phone come from the input fields and job from
		// JobButtonManager.SendJob. Name, password, birth and gender come from local storage, so
		// they reflect the last successful fetch or whatever was stored before it.
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		dictionary.Add("member_id", Load.LoadString("member_id"));
		dictionary.Add("email", email_InputField.GetComponent<InputField>().text);
		dictionary.Add("name", Load.LoadString("name"));
		dictionary.Add("password", Load.LoadString("password"));
		dictionary.Add("phone", phoneNumber_InputField.GetComponent<InputField>().text);
		dictionary.Add("birth", Load.LoadString("birth"));
		dictionary.Add("gender", Load.LoadString("gender"));
		dictionary.Add("job", job_Button.GetComponent<JobButtonManager>().SendJob());
		
		Debug.Log("dictionary[member_id]: " + dictionary["member_id"]);
		Debug.Log("dictionary[email]: " + dictionary["email"]);
		Debug.Log("dictionary[name]: " + dictionary["name"]);
		// The password is written out as asterisks so the log never contains the stored value.
		Debug.Log("dictionary[password]: ****");
		Debug.Log("dictionary[phone]: " + dictionary["phone"]);
		Debug.Log("dictionary[birth]: " + dictionary["birth"]);
		Debug.Log("dictionary[gender]: " + dictionary["gender"]);
		Debug.Log("dictionary[job]: " + dictionary["job"]);
		
		helper.OnHttpRequest += OnHttpRequest_editMemberInfo;
		
		helper.post(100, URL, dictionary);
	}
	
	void OnHttpRequest_editMemberInfo(int id, WWW www)
	{
		if (www.error != null)
		{
			loadingImgCtrl.CancelRotating();

			Debug.Log("[Error] " + www.error);
		}
		else
		{
			Debug.Log(www.text);
			// Frees the shared helper before the reply is examined, whichever way the reply turns
			// out.
			helper.isUsingHelper = false;

			// Success is detected only by this Korean substring in the reply. On success the
			// submitted email, phone and job are written to local storage so the cache matches
			// what the server accepted.
			if (www.text.Contains("변경되었습니다"))
			{
				Save.SaveString("email", email_InputField.GetComponent<InputField>().text);
				Save.SaveString("phone", phoneNumber_InputField.GetComponent<InputField>().text);
				Save.SaveString("job", job_Button.GetComponent<JobButtonManager>().SendJob());

				string _m = string.Empty;
				if(Application.systemLanguage.Equals(SystemLanguage.Korean))
				{
					_m = "내 정보가 수정되었습니다.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English))
				{
					_m = "Your information has been modified.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
				{
					_m = "您的信息已被修改。";
				}
				else {
					_m = "Your information has been modified.";
				}
				
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
			}
			else
			{
				string _m = string.Empty;
				if(Application.systemLanguage.Equals(SystemLanguage.Korean))
				{
					_m = "수정이 되지 않았습니다.\n모든 정보를 입력해주세요.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.English))
				{
					_m = "Failed to modify your information.\nAll information required to input.";
				}
				else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
				{
					_m = "无法修改您的信息。\n输入所需的所有信息。";
				}
				else
				{
					_m = "Failed to modify your information.\nAll information required to input.";
				}
				
				alertMessageCtrl.ShowAlertMessage(_m, 3.0f, 0.01f);
			}

			loadingImgCtrl.CancelRotating();
		}
	}

	/// <summary>
	/// Works on 3D BoxCollider components in the panel's active children: every one is disabled.
	/// Each edge collider named Collider_L/R/T/B also resets both hit counts on its parent's
	/// ColliderItem, which must exist or the call throws NullReferenceException.
	/// </summary>
	void DisableBoxCollider2D( GameObject _panel )
	{
		BoxCollider[] bcs = _panel.GetComponentsInChildren <BoxCollider> ();
		
		for (int i = 0; i < bcs.Length; i++) {
			bcs [i].enabled = false;
			string _bc = bcs [i].name;

			if( _bc.Equals( "Collider_L" ) || _bc.Equals( "Collider_R" ) || _bc.Equals( "Collider_T" ) || _bc.Equals( "Collider_B" ) )
			{
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
		
	}
	
	/// <summary>
	/// Waits one second, then enables the panel's colliders in two passes over the same array.
	/// </summary>
	IEnumerator EnableBoxCollider2D( GameObject _panel )
	{
		yield return new WaitForSeconds (1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren <BoxCollider> ();
		int enableColliderNum = 0;
		
		// First pass turns on at most two colliders named EnableCollider_V or EnableCollider_H and
		// stops the loop once the second is found.
		for (int i = 0; i < bcs.Length; i++) {
			string _bc = bcs [i].name;

			if( _bc.Equals( "EnableCollider_V" ) || _bc.Equals( "EnableCollider_H" ) )
			{
				bcs [i].enabled = true;
				enableColliderNum++;
				if( enableColliderNum.Equals(2) )
				{
					break;
				}
			}
		}

		for (int i = 0; i < bcs.Length; i++) {
			string _bc = bcs [i].name;

			// Edge colliders have their parent's counts zeroed and are disabled. A parent item
			// visited later in the array therefore reads 0 counts and is disabled by the check
			// below.
			if( _bc.Equals( "Collider_L" ) || _bc.Equals( "Collider_R" ) || _bc.Equals( "Collider_T" ) || _bc.Equals( "Collider_B" ) )
			{
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				bcs[i].enabled = false;
			}

			// A collider with its own ColliderItem is enabled only when both collidedNum_H and
			// collidedNum_V equal 2; if either differs the first branch disables it.
			if(bcs[i].GetComponent<ColliderItem>() != null)
			{
				if(!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					bcs[i].enabled = false;
				}
				else if(bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					bcs[i].enabled = true;
				}
			}
			else
			{
				// Every collider without its own ColliderItem ends up enabled, including the
				// EnableCollider ones and any edge collider just disabled above.
				bcs[i].enabled = true;
			}
		}
		
	}

	/// <summary>
	/// Sets every static label for Korean, English or Chinese, with English for any other language.
	/// The job button starts with the selection prompt until fetched data replaces it.
	/// </summary>
	void LanguageSet()
	{
		if(Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			myInfoText.GetComponent<Text>().text = "내 정보";
			personalInfo_Text.text = "개인 정보";
			email_Text.text = "이메일";
			cardInfo_Text.text = "결제카드";
			cardInfo_ButtonText.text = "카드 정보 등록";
			cardInfo_detailExplanation.text = "카드를 등록하면\n결제가 매우 편리해집니다.";
			phoneNumber_Text.text = "휴대폰 번호";
			job_Text.text = "직업";
			job_ButtonText.text = "직업선택";
			button_deleteAccount.text = "회원 탈퇴";
			text_confirm.text = "수정 완료";
			button_changePassword.text = "비밀번호 변경";
		}
		else if(Application.systemLanguage.Equals(SystemLanguage.English))
		{
			myInfoText.GetComponent<Text>().text = "MY";
			personalInfo_Text.text = "Personal Info";
			email_Text.text = "Email";
			cardInfo_Text.text = "Card";
			cardInfo_ButtonText.text = "Register Card Info";
			cardInfo_detailExplanation.text = "Card registration lets you make payment convenient.";
			phoneNumber_Text.text = "Cell Phone Number";
			job_Text.text = "Job";
			job_ButtonText.text = "Select your job";
			button_deleteAccount.text = "Delete Account";
			text_confirm.text = "Change Personal Info";
			button_changePassword.text = "Change Password";
		}
		else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
		{
			myInfoText.GetComponent<Text>().text = "我的信息";
			personalInfo_Text.text = "个人信息";
			email_Text.text = "电子邮件";
			cardInfo_Text.text = "卡";
			cardInfo_ButtonText.text = "注册卡信息";
			cardInfo_detailExplanation.text = "卡注册让你付款方便。";
			phoneNumber_Text.text = "手机号码";
			job_Text.text = "工作";
			job_ButtonText.text = "选择你的工作";
			button_deleteAccount.text = "删除帐户";
			text_confirm.text = "更改个人信息";
			button_changePassword.text = "更改密码";
		}
		else
		{
			myInfoText.GetComponent<Text>().text = "MY";
			personalInfo_Text.text = "Personal Info";
			email_Text.text = "Email";
			cardInfo_Text.text = "Card";
			cardInfo_ButtonText.text = "Register Card Info";
			cardInfo_detailExplanation.text = "Card registration lets you make payment convenient.";
			phoneNumber_Text.text = "Cell Phone Number";
			job_Text.text = "Job";
			job_ButtonText.text = "Select your job";
			button_deleteAccount.text = "Delete Account";
			text_confirm.text = "Change Personal Info";
			button_changePassword.text = "Change Password";
		}
	}
}
