/*
 * Drives the content detail panel in the home scene, using the content row in contentsListPHP and
 * contents_id. Every panel change follows one order: it turns off the leaving panel's
 * BoxColliders, fades the panels, records the new panel in CurrentPanelDistinguisher, and then
 * turns colliders on for the new panel one second later. Opening the provider view shares the
 * WWWHelper singleton with other screens through its isUsingHelper flag. Play checks the purchase,
 * pays with the saved card, downloads and unzips the package, saves the content keys to
 * PlayerPrefs and loads Viewer-Scene. Delete removes the unzipped folder.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO;
using System.IO.Compression;

// 콘텐츠 상세 패널 (Home-Scene). 콘텐츠 타일(ContentsDetails)을 누르면 그 콘텐츠 정보(contentsListPHP)가 여기로 넘어온다.
// 설명 / 스크린샷 / 리뷰 탭, 리뷰 쓰기, 제공자(월드) 보기, 뒤로 / 닫기.
// 플레이, 삭제, 구매, 용량(GetContentsVolume)도 이 패널의 버튼이다 (VR_ContentsDetailManager).
public class ContentsDetailManager : MonoBehaviour {

	public FadeInOut fadeInOut;
	public GameObject mainPanel;
	public GameObject searchPanel;
	public GameObject contentsDetailPanel;
	public GameObject contentsProviderPanel;
	public GameObject addReviewPanel;

	//탭: 설명, 스크린샷, 리뷰
	public GameObject contentsDescriptionTab;
	public GameObject screenShotTab;
	public GameObject reviewTab;

	public AddItemScreenShot addItemScreenShot;
	public AddItemReview addItemReview;
	public AddReviewManager addReviewManager;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public LoadingImgCtrl loadingImgCtrl;
	public AlertMessageCtrl alertMessageCtrl;
	public SoundCtrl soundCtrl;

	//제공자
	public ContentsProviderPanelObj contentsProviderPanelObj;
	[System.Serializable]public struct ContentsProviderPanelObj
	{
		public RawImage background;
		public RawImage providerProfile;
		public Text providerName;
		public Text providerDetailInfo;

		public AddItemContentsProvider addItemContentsProvider;
	}

	//콘텐츠 정보 (ContentsDetails.OnClickContents가 채움)
	public string contents_id;
	public ContentsDetails.ContentsListPHP contentsListPHP;

	JsonData json_contentsProvider;
	public WWWHelper helper;
	/// <summary>
	/// Every fade in this panel passes this step value to FadeInOut, and the card panel passes the
	/// same 0.001f literal.
	/// </summary>
	float fadeSpeed = 0.001f;

	// 뒤로: 상세를 연 패널(검색, 제공자)로, 그 밖에는 메인으로
	public void OnClickBackButton()
	{
		soundCtrl.ClickPlay();

		GameObject previousPanel = currentPanelDistinguisher.previousPanel;
		// Any panel other than search or provider counts as main, so an unknown or stale previous
		// panel still leads somewhere valid.
		if(!previousPanel.Equals(searchPanel) && !previousPanel.Equals(contentsProviderPanel))
			previousPanel = mainPanel;

		CloseContentsDetailPanel(previousPanel);

		//제공자 패널의 콘텐츠 목록은 상세를 열 때 지워졌으므로 다시 가져온다
		if(previousPanel.Equals(contentsProviderPanel))
			contentsProviderPanelObj.addItemContentsProvider.GetContentsList(contentsListPHP.world_id);
	}

	// 닫기: 메인으로
	public void OnClickCloseButton()
	{
		soundCtrl.ClickPlay();
		CloseContentsDetailPanel(mainPanel);
	}

	void CloseContentsDetailPanel(GameObject _panel)
	{
		// Colliders go off before the fade so that gaze or touch cannot press detail buttons while
		// the panel is fading out.
		DisableBoxCollider2D(contentsDetailPanel);

		// The screenshot and review items are cleared and the description tab is restored, so the
		// next content opened starts clean.
		addItemScreenShot.DestroyItem();
		addItemReview.DestroyItem();
		ShowTab(contentsDescriptionTab);

		_panel.SetActive(true);
		// Alpha is forced to 1 because the target panel may have been faded out earlier.
		_panel.GetComponent<CanvasGroup>().alpha = 1.0f;
		fadeInOut.FadeOut(contentsDetailPanel, fadeSpeed);
		currentPanelDistinguisher.CurrentPanelIs(_panel);

		StartCoroutine(EnableBoxCollider2D(_panel));
	}

	public void OnClickContentsDescriptionButton()
	{
		soundCtrl.ClickPlay();
		ShowTab(contentsDescriptionTab);
	}

	public void OnClickScreenShotButton()
	{
		soundCtrl.ClickPlay();
		ShowTab(screenShotTab);
		addItemScreenShot.InitializeScreenShotList_InvRpt();
	}

	public void OnClickReviewnAnswerButton()
	{
		soundCtrl.ClickPlay();
		ShowTab(reviewTab);
		addItemReview.GetReviewList_InvRpt();
	}

	void ShowTab(GameObject _tab)
	{
		// Exactly one tab is left active; passing any other object hides all three tabs.
		contentsDescriptionTab.SetActive(_tab.Equals(contentsDescriptionTab));
		screenShotTab.SetActive(_tab.Equals(screenShotTab));
		reviewTab.SetActive(_tab.Equals(reviewTab));
	}

	public void OnClickAddReviewButton()
	{
		soundCtrl.ClickPlay();

		DisableBoxCollider2D(contentsDetailPanel);
		fadeInOut.FadeIn(addReviewPanel, fadeSpeed);
		currentPanelDistinguisher.CurrentPanelIs(addReviewPanel);
		StartCoroutine(EnableBoxCollider2D(addReviewPanel));

		// The title and button text follow the device language, and any language other than Korean
		// or Simplified Chinese gets the English text.
		if(Application.systemLanguage.Equals(SystemLanguage.Korean))
			addReviewManager.InitializeReviewPanel(0, "리뷰 작성하기", true, true, "등록하기", string.Empty);
		else if(Application.systemLanguage.Equals(SystemLanguage.English))
			addReviewManager.InitializeReviewPanel(0, "WRITE REVIEW", true, true, "Done", string.Empty);
		else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
			addReviewManager.InitializeReviewPanel(0, "写评论", true, true, "完成", string.Empty);
		else
			addReviewManager.InitializeReviewPanel(0, "WRITE REVIEW", true, true, "Done", string.Empty);
	}

	// 제공자(월드) 보기: world_info.php로 월드 정보를 받아 제공자 패널을 연다
	public void OnClickProviderButton()
	{
		soundCtrl.ClickPlay();

		if(Application.internetReachability.Equals(NetworkReachability.NotReachable))
		{
			// When offline, the method records the lost connection, shows the alert and returns
			// before the spinner, the colliders or the request are touched.
			Save.SaveBool("network_connected", false);

			string msg = string.Empty;
			if(Application.systemLanguage.Equals(SystemLanguage.Korean))
				msg = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			else if(Application.systemLanguage.Equals(SystemLanguage.English))
				msg = "No network connected.\nNetwork connection needs to be checked.";
			else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
				msg = "无网络连接。\n网络连接需要进行检查。";
			else
				msg = "No network connected.\nNetwork connection needs to be checked.";

			alertMessageCtrl.ShowAlertMessage(msg, 3, 0.01f);
			return;
		}

		helper = WWWHelper.Instance;
		loadingImgCtrl.RotateLoadingImg();
		DisableBoxCollider2D(contentsDetailPanel);
		currentPanelDistinguisher.CurrentPanelIs(contentsProviderPanel);

		// The method polls every 0.01 s until the shared helper is free, because only one request
		// may use WWWHelper at a time.
		InvokeRepeating("SimultaneousUse_contentsProvider", 0f, 0.01f);
	}

	void SimultaneousUse_contentsProvider()
	{
		if(!helper.isUsingHelper)
		{
			UseWWWServer_contentsProvider();

			// The helper is claimed in the same call that posts the request, and polling stops
			// there. A successful response releases it again.
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsProvider");
		}
	}

	void UseWWWServer_contentsProvider()
	{
		string url = "https://www.contents-portal.example/vrworld/world_info.php";

		Dictionary<string, string> dic = new Dictionary<string, string>();
		dic.Add("world_id", contentsListPHP.world_id);

		helper.OnHttpRequest += OnHttpRequest_contentsProvider;
		// 100 is the request id passed to the helper's post call.
		helper.post(100, url, dic);
	}

	void OnHttpRequest_contentsProvider(int id, WWW www)
	{
		if(www.error != null)
		{
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			// On error, only the detail panel's colliders come back, so the user stays on the
			// detail panel and can press the button again.
			StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));
			return;
		}

		Debug.Log(www.text);
		// The response is read as a JSON array, and only element 0 supplies title, detail,
		// background and icon.
		json_contentsProvider = JsonMapper.ToObject(www.text);
		helper.isUsingHelper = false;

		contentsProviderPanelObj.providerName.text = json_contentsProvider[0]["title"].ToString();
		// The server's <br> tags become newlines for the Text component.
		contentsProviderPanelObj.providerDetailInfo.text = json_contentsProvider[0]["detail"].ToString().Replace("<br>", "\n");

		StartCoroutine(GetBackground_provider());

		// The provider's content list is requested while the background and icon are still
		// downloading.
		contentsProviderPanelObj.addItemContentsProvider.GetContentsList(contentsListPHP.world_id);
		loadingImgCtrl.CancelRotating();
	}

	IEnumerator GetBackground_provider()
	{
		// The background and icon load one after the other, and the provider panel fades in only
		// after both have been assigned.
		WWW worldBackground = new WWW(json_contentsProvider[0]["background"].ToString());
		yield return worldBackground;
		contentsProviderPanelObj.background.texture = worldBackground.texture;

		WWW providerIcon = new WWW(json_contentsProvider[0]["icon"].ToString());
		yield return providerIcon;
		contentsProviderPanelObj.providerProfile.texture = providerIcon.texture;

		addItemScreenShot.DestroyItem();
		addItemReview.DestroyItem();
		ShowTab(contentsDescriptionTab);

		// The provider panel fades in while the detail panel is deactivated, so the detail tabs
		// are reset just before.
		fadeInOut.FadeInAndSetDeactivePreviousObj(contentsProviderPanel, contentsDetailPanel, fadeSpeed);
		StartCoroutine(EnableBoxCollider2D(contentsProviderPanel));
	}

	void DisableBoxCollider2D(GameObject _panel)
	{
		// GetComponentsInChildren without arguments skips inactive children, so colliders on
		// hidden objects keep their state.
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		for(int i = 0; i < bcs.Length; i++)
		{
			bcs[i].enabled = false;
			string _name = bcs[i].name;
			if(_name.Equals("Collider_L") || _name.Equals("Collider_R") || _name.Equals("Collider_T") || _name.Equals("Collider_B"))
			{
				// The edge colliders' parent must carry a ColliderItem. Its counts are reset to 0
				// so that old overlap counts cannot enable the item later.
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}

	IEnumerator EnableBoxCollider2D(GameObject _panel)
	{
		// The one-second wait lets the fade finish before anything becomes clickable.
		yield return new WaitForSeconds(1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
		int enableColliderNum = 0;
		for(int i = 0; i < bcs.Length; i++)
		{
			string _name = bcs[i].name;
			if(_name.Equals("EnableCollider_V") || _name.Equals("EnableCollider_H"))
			{
				bcs[i].enabled = true;
				enableColliderNum++;
				// Only the first two reference colliders found are enabled, for example one H and
				// one V.
				if(enableColliderNum.Equals(2))
					break;
			}
		}

		for(int i = 0; i < bcs.Length; i++)
		{
			string _name = bcs[i].name;
			if(_name.Equals("Collider_L") || _name.Equals("Collider_R") || _name.Equals("Collider_T") || _name.Equals("Collider_B"))
			{
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				// An edge collider is switched off here, but because it has no ColliderItem of its
				// own it falls into the else branch below and ends up enabled, with its parent's
				// counts starting from zero.
				bcs[i].enabled = false;
			}

			ColliderItem colliderItem = bcs[i].GetComponent<ColliderItem>();
			if(colliderItem != null)
				bcs[i].enabled = colliderItem.collidedNum_H.Equals(2) && colliderItem.collidedNum_V.Equals(2);
			else
				bcs[i].enabled = true;
		}
	}

	#region 플레이, 삭제, 용량: 콘텐츠 패키지(movieurl의 zip)를 persistentDataPath/<contents_id>에 풀어 두고 뷰어로 넘긴다
	public GameObject deleteContentsButton;
	public GameObject cardInfoPanel_contentsDetail;
	public Text contentsVolumeText;
	bool isPlayingContents;

	string ContentsFolder()
	{
		// For contents_id "42" this gives persistentDataPath + "/42".
		return Application.persistentDataPath + "/" + contents_id;
	}

	// 받아 둔 콘텐츠가 있으면 그 용량과 삭제 버튼을 보인다
	IEnumerator GetContentsVolume()
	{
		// A content counts as stored only when its DataFile subfolder exists. A folder without
		// DataFile shows no size and no delete button.
		bool stored = Directory.Exists(ContentsFolder() + "/DataFile");
		long volume = 0;
		if(stored)
			foreach(string file in Directory.GetFiles(ContentsFolder(), "*", SearchOption.AllDirectories))
				volume += new FileInfo(file).Length;
		deleteContentsButton.SetActive(stored);
		// The total in bytes is divided by 1048576 and shown with two decimals, so 5,242,880 bytes
		// shows as "5.00MB".
		contentsVolumeText.text = stored ? string.Format("{0:0.00}MB", volume / 1048576f) : string.Empty;
		yield break;
	}

	public void OnClickPlayButton()
	{
		soundCtrl.ClickPlay();
		if(!isPlayingContents)
			StartCoroutine(PlayContents());
	}

	IEnumerator PlayContents()
	{
		// This flag blocks a second start. Every exit path resets it except the successful one,
		// where the scene is replaced.
		isPlayingContents = true;
		loadingImgCtrl.RotateLoadingImg();
		string member_id = Load.LoadString("member_id");

		//유료 콘텐츠: 구매 기록(contents_payment_log)에 없으면 등록된 카드로 결제(PaymentCtrl.Pay)한다
		if(!contentsListPHP.cost.Equals("0"))
		{
			WWWForm form = new WWWForm();
			form.AddField("member_id", member_id);
			WWW log = new WWW("https://www.content-server.example/vrworld/contents_payment_log.php", form);
			yield return log;
			bool purchased = false;
			// If the log request fails, rows is null and the content is treated as not purchased,
			// so the user is asked to pay.
			JsonData rows = log.error == null ? JsonMapper.ToObject(log.text) : null;
			for(int i = 0; rows != null && i < rows.Count; i++)
				purchased = purchased || rows[i]["contents_id"].ToString().Equals(contents_id);

			if(!purchased)
			{
				string[] card = Load.LoadStringArray("card" + member_id);
				// With no saved card, the card registration panel opens instead of payment, and
				// playback has to be started again afterwards.
				if(card.Length == 0)
				{
					//카드 등록 패널(CardInfoManager_contentsDetail, 뒤로가기는 상세 패널로 돌아온다)을 연다
					isPlayingContents = false;
					loadingImgCtrl.CancelRotating();
					DisableBoxCollider2D(contentsDetailPanel);
					fadeInOut.FadeIn(cardInfoPanel_contentsDetail, 0.001f);
					currentPanelDistinguisher.CurrentPanelIs(cardInfoPanel_contentsDetail);
					StartCoroutine(EnableBoxCollider2D(cardInfoPanel_contentsDetail));
					yield break;
				}
				bool paid = false;
				// The cost string is passed unchanged as the cent amount of the charge.
				yield return PaymentCtrl.Pay(contents_id, contentsListPHP.cost, _paid => paid = _paid);
				if(!paid)
				{
					StopPlayContents("결제에 실패했습니다.\n콘텐츠를 구매하지 못했습니다.", "Payment failed.\nThe contents was not purchased.");
					yield break;
				}
			}
		}

		//처음 플레이: 패키지를 받아 풀고 계정의 콘텐츠 폴더 목록(folders+member_id, 탈퇴 때 지움)에 넣는다
		if(!Directory.Exists(ContentsFolder() + "/DataFile"))
		{
			WWW package = new WWW(contentsListPHP.movieurl);
			yield return package;
			if(package.error != null)
			{
				Debug.Log("[Error] " + package.error);
				StopPlayContents("콘텐츠를 받지 못했습니다.", "Failed to download the contents.");
				yield break;
			}
			// The whole package is held in memory and unzipped into the content folder,
			// overwriting existing files.
			using(ZipArchive zip = new ZipArchive(new MemoryStream(package.bytes)))
				zip.ExtractToDirectory(ContentsFolder(), true);

			List<string> folders = new List<string>(Load.LoadStringArray("folders" + member_id));
			// Listing the id only once keeps the folder list free of duplicates when a package is
			// downloaded again.
			if(!folders.Contains(contents_id))
				folders.Add(contents_id);
			Save.SaveStringArray("folders" + member_id, folders.ToArray());
		}

		// These values are written to PlayerPrefs before the scene load, so they are still
		// available after the scene changes.
		Save.SaveString("contents_id", contents_id);
		Save.SaveString("movieurl", contentsListPHP.movieurl);
		Save.SaveString("movie3d", contentsListPHP.movie3d);
		Save.SaveString("contents_title", contentsListPHP.title);

		ContentsDataInfo contentsDataInfo = new GameObject("ContentsDataInfo").AddComponent<ContentsDataInfo>();
		contentsDataInfo.contents_id = contents_id;
		// The folder path is relative, with only "/" + contents_id and no persistentDataPath
		// prefix.
		contentsDataInfo.folderPath = "/" + contents_id;
		loadingImgCtrl.CancelRotating();
		AutoFade.LoadLevel("Viewer-Scene", 0.3f, 0.5f, Color.black);
	}

	void StopPlayContents(string msg_kr, string msg_en)
	{
		isPlayingContents = false;
		loadingImgCtrl.CancelRotating();
		// Only Korean devices get the Korean message. All others, including Chinese, get English.
		alertMessageCtrl.ShowAlertMessage(Application.systemLanguage.Equals(SystemLanguage.Korean) ? msg_kr : msg_en, 3, 0.01f);
	}

	// 받아 둔 콘텐츠를 지운다: 다음 플레이 때 다시 받는다
	public void OnClickDeleteContentsButton()
	{
		soundCtrl.ClickPlay();
		// The whole folder is deleted recursively, so the next play downloads and unzips the
		// package again.
		if(Directory.Exists(ContentsFolder()))
			Directory.Delete(ContentsFolder(), true);
		List<string> folders = new List<string>(Load.LoadStringArray("folders" + Load.LoadString("member_id")));
		// Removing an id that is not in the list changes nothing.
		folders.Remove(contents_id);
		Save.SaveStringArray("folders" + Load.LoadString("member_id"), folders.ToArray());
		// Recomputing the size hides the delete button and clears the size text, because DataFile
		// no longer exists.
		StartCoroutine("GetContentsVolume");
		StopPlayContents("콘텐츠를 삭제했습니다.", "The contents was deleted.");
	}
	#endregion
}

