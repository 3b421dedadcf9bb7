/*
 * Fetches a job category list from a web service and builds a vertical scroll list of localized
 * job buttons from it. GetJobList checks reachability, starts the loading spinner and polls until
 * the shared WWWHelper is free; UseWWWServer_job then sends a GET whose callback splits the reply
 * on '$' into jobs. AddItemFunction clears any earlier list and calls AddItem once per segment.
 * AddItem stacks one row per call using the running posY and itemNum, labels it through SetJob and
 * hands each row the panels and managers it works with. The helper's isUsingHelper flag serves as
 * a lock shared with other lists that use the same helper.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// Expects its inspector references to be assigned, since AddItem passes them into every row it
/// creates.
/// </summary>
public class AddItemJobs : MonoBehaviour {
	public GameObject itemObject;
	public GameObject itemObjectBundle;
	/// <summary>
	/// Most recently created row; only used while that row is being set up.
	/// </summary>
	GameObject itemObject_prv;
	/// <summary>
	/// Container that holds every row of the current list; destroying it clears the whole list at
	/// once.
	/// </summary>
	GameObject itemObjectBundle_prv;
	RectTransform itemObjectRect;
	public RectTransform scrollPanel;
	/// <summary>
	/// Running downward offset for the next row, grown by each row's height plus padd_y.
	/// </summary>
	public float posY;
	public float padd_y;
	/// <summary>
	/// Count of rows added so far, which is also the index of the next jobs segment to show.
	/// </summary>
	public int itemNum;

	JsonData json_jobs;
	int jsonCount_jobs;

	/// <summary>
	/// Segments of the server reply, one row per segment.
	/// </summary>
	string[] jobs;

	public GameObject jobPanel;
	public GameObject job_ButtonText;
	public GameObject additionalInfoPanel;
	public GameObject myInfoPanel;

	public FadeInOut fadeInOut;
	public PersonalInfoContainer personalInfoContainer;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AlertMessageCtrl alertMessageCtrl;
	public JobManager jobManager;
	public VRCursorManager vrCursorManager;
	public LoadingImgCtrl loadingImgCtrl;
	public SoundCtrl soundCtrl;

	public VR_JobManager vr_jobManager;
	public AdditionalInfoManager additionalInfoManager;

	public WWWHelper helper;

	/// <summary>
	/// Stays true until the bundle for the current list exists, and is set back to true when the
	/// list is cleared, so the next AddItem builds a fresh bundle.
	/// </summary>
	bool firstAddedItem = true;


	public void GetJobList(){
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			// When offline, an offline flag is saved under "network_connected" and a localized
			// alert is shown; the method returns before the spinner starts or any request is made.
			Save.SaveBool("network_connected", false);
			string msg = string.Empty;
			if (Application.systemLanguage == SystemLanguage.Korean)
				msg = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			else if (Application.systemLanguage == SystemLanguage.English)
				msg = "No network connected.\nNetwork connection needs to be checked.";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
				msg = "无网络连接。\n网络连接需要进行检查。";
			else
				msg = "No network connected.\nNetwork connection needs to be checked.";
			
			alertMessageCtrl.ShowAlertMessage(msg, 3f, 0.01f);
			return;
		}
		helper = WWWHelper.Instance;

		loadingImgCtrl.RotateLoadingImg ();


		// Polls every 0.01 s rather than requesting at once, so this list waits while another
		// caller is using the shared helper.
		InvokeRepeating ("SimultaneousUse_job", 0f, 0.01f);
	}
		
	void SimultaneousUse_job(){
		// Only the first tick that finds the helper idle sends the request, claims the helper and
		// stops the polling.
		if (!helper.isUsingHelper) {
			UseWWWServer_job ();
			// Cleared again in OnHttpRequest_job once a reply arrives without error.
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_job");
		} 
			

	}

	void UseWWWServer_job(){
		//WWW server
		string url_jobs = "https://service.example/vrworld/member_join_joblist.php";

		// The handler is attached before the request goes out, so it is in place when the reply
		// arrives.
		helper.OnHttpRequest += OnHttpRequest_job;
		// The id 100 is passed to the helper; the handler does not look at it.
		helper.get(100, url_jobs);
	}

	void OnHttpRequest_job(int id, WWW www){
		// On an error the spinner stops, the error is logged and the current list is left
		// unchanged.
		if(www.error != null) {
			loadingImgCtrl.CancelRotating ();

			Debug.Log("[Error] " + www.error);
			return;
		}
		string data = www.text;
		Debug.Log(www.text);
		helper.isUsingHelper = false;
		char delimiter_jobs = '$';
		// For example, a reply of "A$B$C" gives three segments and therefore three rows.
		jobs = data.Split (delimiter_jobs);

		InitializePurchaseList ();
	}

	public void InitializePurchaseList(){
		Debug.Log ("job list has been initialized.");
				
		AddItemFunction();

	}

	void AddItemFunction(){
		// A list built earlier is removed, and the layout state is reset, so a repeated fetch
		// rebuilds the list instead of adding to it.
		if (itemObjectBundle_prv != null) {
			firstAddedItem = true;
			DestroyObject (itemObjectBundle_prv);
			itemNum = 0;
			posY = 0;
			scrollPanel.sizeDelta = Vector2.zero;
		}

		// Each segment gets a row, including an empty one such as the segment after a trailing
		// '$'; SetJob gives that row an empty label.
		for (int i = 0; i < jobs.Length; i++) {
			AddItem ();
		}
	}

	void AddItem(){

		if (firstAddedItem) {
			// Only the first row of a list creates the bundle, which is parented under this object
			// with unit scale at the local origin.
			itemObjectBundle_prv = (GameObject)Instantiate (itemObjectBundle);
			itemObjectBundle_prv.transform.SetParent (transform);
			itemObjectBundle_prv.GetComponent<Transform> ().localScale = Vector3.one;
			itemObjectBundle_prv.transform.localPosition = new Vector3 (0, 0, 0);
			itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;

			// Scrolls the content back to the top for the new list.
			scrollPanel.localPosition = Vector3.zero;
			firstAddedItem = false;
		}

		itemObject_prv = (GameObject)Instantiate(itemObject);
		itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);
		itemObjectRect = itemObject_prv.GetComponent<RectTransform> ();
		// Rows stack downward; with a row height of 60 and padd_y of 10, rows land at y = 0, -70
		// and -140.
		itemObjectRect.localPosition = new Vector3(0, 0-posY, 0);
		itemObjectRect.GetComponent<RectTransform> ().localScale = Vector3.one;
		itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

		// The raw segment is shown through SetJob, so the label follows the device language.
		itemObject_prv.transform.FindChild ("JobButtonText").GetComponent<Text> ().text = SetJob (jobs [itemNum]);

		itemObject_prv.GetComponent<JobItemDetail>().jobPanel = jobPanel;
		itemObject_prv.GetComponent<JobItemDetail>().job_ButtonText = job_ButtonText;
		itemObject_prv.GetComponent<JobItemDetail> ().additionalInfoPanel = additionalInfoPanel;
		itemObject_prv.GetComponent<JobItemDetail> ().myInfoPanel = myInfoPanel;
		itemObject_prv.GetComponent<JobItemDetail> ().fadeInOut = fadeInOut;
		// The personal info container is only passed to rows when the active scene is
		// "Start-Scene".
		if (SceneManager.GetActiveScene().name.Equals("Start-Scene"))
			itemObject_prv.GetComponent<JobItemDetail> ().personalInfoContainer = personalInfoContainer;
		itemObject_prv.GetComponent<JobItemDetail> ().vr_jobManager = vr_jobManager;
		itemObject_prv.GetComponent<JobItemDetail> ().currentPanelDistinguisher = currentPanelDistinguisher;
		itemObject_prv.GetComponent<JobItemDetail> ().soundCtrl = soundCtrl;
		itemObject_prv.GetComponent<VR_JobManager> ().jobManager = jobManager;
		itemObject_prv.GetComponent<VR_JobManager> ().vrCursorManager = vrCursorManager;
		itemObject_prv.GetComponent<VR_JobManager> ().additionalInfoManager = additionalInfoManager;

		// After three rows of height 60 with padd_y 10, posY is 210.
		posY += itemObjectRect.rect.height + padd_y;
		itemNum++;

		itemObject_prv.name = "JobItem" + itemNum.ToString ();

		// The content height keeps one extra padding while the count says more rows follow, and
		// trims one padding after the last.
		if (itemNum < jsonCount_jobs)
			scrollPanel.sizeDelta = new Vector2 (0, posY + padd_y);
		else
			scrollPanel.sizeDelta = new Vector2 (0, posY - padd_y);
		
		// The spinner is stopped after each row, so it is already stopped once the first row is
		// added.
		loadingImgCtrl.CancelRotating ();
	}

	/// <summary>
	/// Maps a raw job segment to a display label in Korean, English or Chinese, with English for
	/// any other system language.
	/// </summary>
	string SetJob(string _job){
		string job = string.Empty;
		// The categories are tested in order with Contains, so the first category found inside the
		// segment wins even if the segment also holds others.
		if (_job.Contains ("관리자, 공학기술자(엔지니어)")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
				job = "관리자, 공학기술자(엔지니어)";
			else if (Application.systemLanguage == SystemLanguage.English)
				job = "Manager, Engineer";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
				job = "经理，工程师";
			else
				job = "Manager, Engineer";
		} else if (_job.Contains ("경영·사무·금융·보험")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "경영·사무·금융·보험";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Business, Office, Finance";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "商业，办公室，财务";
			else
					job = "Business, Office, Finance";
		} else if (_job.Contains ("교육·연구·법률")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "교육·연구·법률";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Education, Research, Law";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "教育，研究，法律";
			else
					job = "Education, Research, Law";
		} else if (_job.Contains ("의료·보건·사회복지")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "의료·보건·사회복지";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Medical, Health Care, Social Welfare";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "医疗保健，社会福利";
			else
					job = "Medical, Health Care, Social Welfare";
		} else if (_job.Contains ("문화·예술·신문방송·디자인·캐드")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "문화·예술·신문방송·디자인·캐드";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Culture, Art, Broadcasting, Design";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "文化，艺术，广播，设计";
			else
					job = "Culture, Art, Broadcasting, Design";
		} else if (_job.Contains ("영업·판매·TM·고객상담")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "영업·판매·TM·고객상담";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Sales, Customer Service";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "销售，客户服务";
			else
					job = "Sales, Customer Service";
		} else if (_job.Contains ("미용·여행·숙박·오락·스포츠·음식·경비청소")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "미용·여행·숙박·오락·스포츠·음식·경비청소";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "美容，旅游，旅馆，娱乐，体育，看守";
			else
					job = "Beauty, Travel, Lodge, Entertainment, Sports, Janitor";
		} else if (_job.Contains ("무역·물류·운전·운송")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "무역·물류·운전·운송";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Trade, Distribution, Driving, Transportation";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "贸易，分销，驾驶，运输";
			else
					job = "Trade, Distribution, Driving, Transportation";
		} else if (_job.Contains ("건설·건축·토목·환경·에너지·산업안전")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "건설·건축·토목·환경·에너지·산업안전";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Construction, Environment, Energy, Industrial Safety";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "建筑，环境，能源，工业安全";
			else
					job = "Construction, Environment, Energy, Industrial Safety";
		} else if (_job.Contains ("기계·금속·재료")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "기계·금속·재료";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Machine, Metal, Raw Material";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "机械，金属，原料";
			else
					job = "Machine, Metal, Raw Material";
		} else if (_job.Contains ("전기·전자")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "전기·전자";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Electricity";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "电力";
			else
					job = "Electricity";
		} else if (_job.Contains ("화학·섬유·식품")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "화학·섬유·식품";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Chemistry, Textile, Food";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "化学，纺织，食品";
			else
					job = "Chemistry, Textile, Food";
		} else if (_job.Contains ("IT·정보통신·웹")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "IT·정보통신·웹";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "IT, Information Communication";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "IT, 信息沟通";
			else
					job = "IT, Information Communication";
		} else if (_job.Contains ("인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "인쇄·목재·가구·종이·공예·상하수·재활용·농림어업·군인";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Print, Lumber, Furniture, Paper, Military";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "打印，木材，家具，纸，军事";
			else
					job = "Print, Lumber, Furniture, Paper, Military";
		} else if (_job.Contains ("생산직·단순노무·경비·청소")) {
			if (Application.systemLanguage == SystemLanguage.Korean)
					job = "생산직·단순노무·경비·청소";
			else if (Application.systemLanguage == SystemLanguage.English)
					job = "Production";
			else if (Application.systemLanguage == SystemLanguage.Chinese)
					job = "生产";
			else
					job = "Production";
		}
		// Returns an empty string when the segment contains none of the known categories.
		return job;
	}

}
