/*
 * Fills and shows a shared content-detail panel when its content item is clicked, and fills and
 * shows a provider panel when the item's provider area is clicked. On a content click, the item's
 * own contentsListPHP record is written into the detail panel's UI and copied into the
 * ContentsDetailManager. It also asks the server to add one hit, then fades the detail panel in
 * over whichever panel was showing. On a provider click, the item's world_id is posted to a world
 * info endpoint, and the provider panel is filled from the first JSON row. Its background and icon
 * are then downloaded before that panel fades in. Both network paths share the WWWHelper
 * singleton's isUsingHelper flag: each polls every 0.01 s until the flag is false, sets it after
 * posting, and the success callback clears it. Panel switches turn off BoxColliders under the
 * outgoing panel and turn selected ones back on under the incoming panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using LitJson;

public class ContentsDetails : MonoBehaviour {
	
	public GameObject mainPanel;
	public GameObject searchPanel;
	public GameObject contentsDetailPanel;
	/// <summary>
	/// Its localPosition is reset to (0, 434.8, 0) on every content click, so the detail view opens
	/// at the same offset each time.
	/// </summary>
	public GameObject _contentsDetailPanel;
	public GameObject contentsProviderPanel;
	public GameObject addReview_Button;
	public FadeInOut fadeInOut;
	public ContentsDetailManager contentsDetailManager;
	public ModeChange modeChange;
	/// <summary>
	/// Overwritten with this object's parent during the Awake polling, so any value set in the
	/// inspector does not last.
	/// </summary>
	public GameObject itemObjBundle;
	public Text uploadingText;
	public HomeManager homeManager;
	public VR_ContentsDetailManager vr_contentsDetailManager;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AddReviewManager addReviewManager;
	public LoadingImgCtrl loadingImgCtrl;
	public PaymentCtrl paymentCtrl;
	public SoundCtrl soundCtrl;
	public AlertMessageCtrl alertMessageCtrl;
	
	//텍스쳐
	public Texture thumbnailImg;
	public Texture providerProfileImg;
	
	//콘텐츠 상세
	public ContentsDetailPanelObj contentsDetailPanelObj;

	//제공자
	public ContentsProviderPanelObj contentsProviderPanelObj;

	[System.Serializable]public struct ContentsDetailPanelObj
	{
		public RawImage thumbnailMask;
		public RawImage contentsThumbnail;
		public Text contentsTitle;
		public RawImage providerProfile;
		public Text providerName;
		public Text views;
		public Text playButtonText;
		public Text contentsDescription;

		public Image[] screenShots;
		public RawImage background;

		public AddItemScreenShot addItemScreenShot;
		public AddItemReview addItemReview;
	}

	[System.Serializable]public struct ContentsProviderPanelObj
	{
		public RawImage background;
		public RawImage providerProfile;
		public Text providerName;
		public Text providerDetailInfo;

		public AddItemContentsProvider addItemContentsProvider;
	}
	
	//콘텐츠 목록
	//id, status, category, thumb, title, world_id, hit, down, createTime, Description, cost
	public ContentsListPHP contentsListPHP;
	/// <summary>
	/// Every field is a string as sent by the server. hit and cost are expected to be digit
	/// strings, which InsertCommaForViews and CentToDollar format by length alone. admin may hold
	/// several member ids joined by '$'.
	/// </summary>
	[System.Serializable]public struct ContentsListPHP
	{
		public string id;
		public string status;
		public string category;
		public string thumb;
		public string title;
		public string world_id;
		public string hit;
		public string down;
		public string detail;
		public string cost;
		public string movieurl;
		public string movie3d;
		public string screenshot;
		public string createTime;
		public string icon;
		public string admin;
		public string background;
		public string worldName;
		public string contents_version;
		public string contents_password;
	}


	//제공자 리스트
	public ProviderPHP providerPHP;
	[System.Serializable]public struct ProviderPHP
	{
		public string id;
		public string icon;
		public string admin;
		public string background;
		public string title;
		public string detail;
		public string createtime;
	}

	/// <summary>
	/// The parsed world info response; only row [0] is read. The coroutines below read it again, so
	/// it must be set before they run.
	/// </summary>
	JsonData json_contentsProvider;
	int jsonCount_contentsProvider;
	public WWWHelper helper;
	
	/// <summary>
	/// The language text is set at once, while the reference check is retried every 0.01 s from the
	/// first frame until it passes.
	/// </summary>
	void Awake()
	{
		LanguageSet();
		InvokeRepeating("GetNecessaryElementsInvRpt",0,0.01f);
	}
	/// <summary>
	/// Stops repeating once the panel, fade, mode and parent references compare as non-null. Only
	/// then, and only when modeChange.curState is "Nat", are the thumbnail and provider profile
	/// buttons enabled; in any other state they keep their prefab setting.
	/// </summary>
	void GetNecessaryElementsInvRpt()
	{
		itemObjBundle = this.transform.parent.gameObject;
		
		if(!contentsDetailPanel.Equals(null)
		   && !fadeInOut.Equals(null)
		   && !modeChange.Equals(null)
		   && !itemObjBundle.Equals(null))
		{
			CancelInvoke("GetNecessaryElementsInvRpt");
			
			if(modeChange.curState.Equals("Nat"))
			{
				this.transform.FindChild("Thumbnail").GetComponent<Button>().enabled = true;
				this.transform.FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<Button>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Builds the detail view from this item's record and then switches panels. The whole method
	/// runs in one frame, so the loading image started below is cancelled again at the end.
	/// </summary>
	public void OnClickContents()
	{
		soundCtrl.ClickPlay();
		string msg = string.Empty;

		// Content still being encoded cannot be opened: the user gets a localized alert and
		// nothing else changes.
		if(contentsListPHP.status.Equals("encoding"))
		{
			#region Alert Message
			if(Application.systemLanguage.Equals(SystemLanguage.Korean))
				msg = "업로드가 진행중인 콘텐츠입니다.";
			else if(Application.systemLanguage.Equals(SystemLanguage.English))
				msg = "World manager is uploading it now.";
			else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
				msg = "World 经理正在上传它。";
			else
				msg = "World manager is uploading it now.";
			#endregion

			alertMessageCtrl.ShowAlertMessage(msg, 3, 0.01f);
			return;
		}

		loadingImgCtrl.RotateLoadingImg();

		_contentsDetailPanel.GetComponent<RectTransform>().localPosition = new Vector3(0f, 434.8f, 0f);
		// This only starts polling for the shared helper; the actual hit request may be posted
		// after the panel is already shown.
		AddContentsHit();	//콘텐츠 조회수(hit) 증가

		// Coming from the provider panel, its list items are destroyed so that they are rebuilt
		// the next time that panel opens.
		if(currentPanelDistinguisher.currentPanel.Equals(contentsProviderPanel))
		{
			//"제공자 상세" 패널에서 "콘텐츠 클릭" 시, "제공자 상세"패널에 인스턴스화 되어 있는 "콘텐츠 목록 오브젝트"를 지운다.
			contentsProviderPanelObj.addItemContentsProvider.DestroyItem();
		}
		
		//썸네일
		#region 콘텐츠 썸네일 적용
		contentsDetailPanelObj.thumbnailMask.texture = thumbnailImg;
		contentsDetailPanelObj.contentsThumbnail.texture = thumbnailImg;
		#endregion
		
		//콘텐츠 제목
		#region 콘텐츠 제목 적용
		contentsDetailPanelObj.contentsTitle.text = contentsListPHP.title;
		#endregion
		
		//제공자 썸네일
		#region 제공자 프로필 이미지 적용
		contentsDetailPanelObj.providerProfile.texture = providerProfileImg;
		#endregion
		
		//제공자 아이디
		#region 제공자 제공자테이블의 제목 적용
		contentsDetailPanelObj.providerName.text = contentsListPHP.worldName;
		#endregion
		
		#region 언어권마다 기본적으로 적용되는 언어세팅
		// msg is reused here as the localized prefix for the view count. The price goes through
		// CentToDollar first and then paymentCtrl.ExchangedPrice: cost "1500" becomes "15.00"
		// before exchange, and "0" becomes "FREE".
		if(Application.systemLanguage.Equals(SystemLanguage.Korean))
		{
			msg = "조회수 ";
			contentsDetailPanelObj.playButtonText.text = "▶ 플레이(" + paymentCtrl.ExchangedPrice(CentToDollar(contentsListPHP.cost)) + ")";
		}
		else if(Application.systemLanguage.Equals(SystemLanguage.English))
		{
			msg = " Views ";
			contentsDetailPanelObj.playButtonText.text = "▶ PLAY(" + paymentCtrl.ExchangedPrice(CentToDollar(contentsListPHP.cost)) + ")";
		}
		else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
		{
			msg = " Views ";
			contentsDetailPanelObj.playButtonText.text = "▶ 玩(" + paymentCtrl.ExchangedPrice(CentToDollar(contentsListPHP.cost)) + ")";
		}
		else
		{
			msg = " Views ";
			contentsDetailPanelObj.playButtonText.text = "▶ PLAY(" + paymentCtrl.ExchangedPrice(CentToDollar(contentsListPHP.cost)) + ")";
		}
		#endregion

		//콘텐츠 조회수 & 시청하기 버튼 글자변경
		#region 콘텐츠 조회수 & 시청하기 버튼 글자변경 적용
		contentsDetailPanelObj.views.text = msg + InsertCommaForViews(contentsListPHP.hit);
		#endregion
		
		//콘텐츠 설명
		#region 콘텐츠 설명 
		string _description = contentsListPHP.detail;
		// The server sends line breaks as "<br>" tags; these are turned into newlines because the
		// Text component would otherwise show the tags as they are.
		_description = _description.Replace("<br>", "\n");
		contentsDetailPanelObj.contentsDescription.text = _description;
		#endregion
		
		//이미지 스크린샷
		#region 콘텐츠 이미지 스크린샷 적용
		contentsDetailPanelObj.addItemScreenShot.screenShotStr = contentsListPHP.screenshot;
		contentsDetailPanelObj.addItemScreenShot.loadingImgCtrl = loadingImgCtrl;
		#endregion

		#region 리뷰 아이템(AddItemReview)에 콘텐츠넘버와 콘텐츠의 제공자정보 적용
		contentsDetailPanelObj.addItemReview.contents_id = contentsListPHP.id;
		contentsDetailPanelObj.addItemReview.admin = contentsListPHP.admin;
		#endregion
		
		//텍스트 패널(description/detail) 사이즈 변경
		SetTextPanelSize(contentsDetailPanelObj.contentsDescription.gameObject);

		//"제공된 콘텐츠"에 리뷰를 달지 못하게 하기 위함
		addReview_Button.SetActive(true);
		// The review button is hidden when the logged-in member (the saved "member_id") is one of
		// the content's admins. For example, admin "a$b" is split into "a" and "b"; if either
		// matches, the button is hidden and the loop stops.
		if(contentsListPHP.admin.Contains("$"))
		{
			string[] adminArr = contentsListPHP.admin.Split('$');
			for(int i = 0;i < adminArr.Length;i++)
			{
				if(adminArr[i].Equals(Load.LoadString("member_id")))
				{
					addReview_Button.SetActive(false);
					break;
				}
			}
		}
		else
		{
			string admin = contentsListPHP.admin;
			if(admin.Equals(Load.LoadString("member_id")))
			{
				addReview_Button.SetActive(false);
			}
		}

		//콘텐츠 넘버
		#region 콘텐츠 id에 따른 콘텐츠매니저 인스턴스화
		contentsDetailManager.contentsListPHP.id = contentsListPHP.id;
		contentsDetailManager.contents_id = contentsListPHP.id;
		contentsDetailManager.contentsListPHP.status = contentsListPHP.status;
		contentsDetailManager.contentsListPHP.category = TranslateCategory(contentsListPHP.category);
		contentsDetailManager.contentsListPHP.thumb = contentsListPHP.thumb;
		contentsDetailManager.contentsListPHP.title = contentsListPHP.title;
		contentsDetailManager.contentsListPHP.world_id = contentsListPHP.world_id;
		contentsDetailManager.contentsListPHP.hit = contentsListPHP.hit;
		contentsDetailManager.contentsListPHP.down = contentsListPHP.down;
		contentsDetailManager.contentsListPHP.detail = contentsListPHP.detail;
		contentsDetailManager.contentsListPHP.cost = contentsListPHP.cost;
		contentsDetailManager.contentsListPHP.movieurl = contentsListPHP.movieurl;
		contentsDetailManager.contentsListPHP.movie3d = contentsListPHP.movie3d;
		contentsDetailManager.contentsListPHP.screenshot = contentsListPHP.screenshot;
		contentsDetailManager.contentsListPHP.createTime = contentsListPHP.createTime;
		contentsDetailManager.contentsListPHP.icon = contentsListPHP.icon;
		contentsDetailManager.contentsListPHP.admin = contentsListPHP.admin;
		contentsDetailManager.contentsListPHP.background = contentsListPHP.background;
		contentsDetailManager.contentsListPHP.worldName = contentsListPHP.worldName;
		contentsDetailManager.contentsListPHP.contents_version = contentsListPHP.contents_version;
		contentsDetailManager.contentsListPHP.contents_password = contentsListPHP.contents_password;
		contentsDetailManager.StartCoroutine("GetContentsVolume");
		#endregion
		
		//리뷰 아이템매니저(AddReviewManager)야, 몇번째 리뷰아이템을 인스턴스화 했는지 알려줘~
		addReviewManager.contents_id = contentsListPHP.id;
		
		//실제 패널이 등장하는 곳
		#region panel Fade In/Out
		if(searchPanel.activeSelf){
			DisableBoxCollider2D(searchPanel);
			fadeInOut.FadeInAndSetDeactivePreviousObj(contentsDetailPanel, searchPanel, 0.001f);
		}
		else if(currentPanelDistinguisher.currentPanel.Equals(contentsProviderPanel)){
			DisableBoxCollider2D(contentsProviderPanel);
			fadeInOut.FadeInAndSetDeactivePreviousObj(contentsDetailPanel, contentsProviderPanel, 0.001f);
		}
		else{
			DisableBoxCollider2D(mainPanel);
			fadeInOut.FadeInAndSetDeactivePreviousObj(contentsDetailPanel, mainPanel, 0.001f);
		}
		#endregion
		// Recorded after the fade call, so later clicks see the detail panel as current.
		currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
		
		EnableBoxCollider2D(contentsDetailPanel);
		loadingImgCtrl.CancelRotating();
	}
	/// <summary>
	/// Sets only the height, to the text's preferred height plus 10; for example, 230 becomes 240.
	/// The x of sizeDelta is set to 0, so the width is left to the anchors. The panel is turned off
	/// while measuring and turned back on afterwards.
	/// </summary>
	void SetTextPanelSize(GameObject _panel)
	{
		_panel.SetActive(false);
		Text txt = _panel.GetComponent<Text>();
		float width = _panel.GetComponent<RectTransform>().rect.width;
		float height = txt.preferredHeight;
		_panel.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, height + 10f);
		_panel.SetActive(true);
	}
	
	/// <summary>
	/// Adds thousands separators by string length alone, for up to 11 characters. For example,
	/// "1234567" (7 characters) becomes "1,234567" after the first insert and "1,234,567" after the
	/// second; the second index already counts the first comma. Inputs of 3 characters or fewer,
	/// empty input, and inputs longer than 11 characters come back unchanged.
	/// </summary>
	string InsertCommaForViews(string _views)
	{
		string comma_str = ",";
		int num = _views.ToCharArray().Length;
		switch(num)
		{
		case 1:
		case 2:
		case 3:
			break;
		case 4:
			_views= _views.Insert(1, comma_str);
			break;
		case 5:
			_views= _views.Insert(2, comma_str);
			break;
		case 6:
			_views= _views.Insert(3, comma_str);
			break;
		case 7:
			_views= _views.Insert(1, comma_str);
			_views= _views.Insert(5, comma_str);
			break;
		case 8:
			_views= _views.Insert(2, comma_str);
			_views= _views.Insert(6, comma_str);
			break;
		case 9:
			_views= _views.Insert(3, comma_str);
			_views= _views.Insert(7, comma_str);
			break;
		case 10:
			_views= _views.Insert(1, comma_str);
			_views= _views.Insert(5, comma_str);
			_views= _views.Insert(9, comma_str);
			break;
		case 11:
			_views = _views.Insert(2, comma_str);
			_views = _views.Insert(6, comma_str);
			_views = _views.Insert(10, comma_str);
			break;
		}
		return _views;
	}
	
	/// <summary>
	/// Ignored while the provider panel is already current, checked by its name. When offline,
	/// "network_connected" is saved as false and an alert is shown. Otherwise the outgoing panel's
	/// colliders are disabled and the provider panel is marked current before the request is even
	/// sent.
	/// </summary>
	public void OnClickProviders()
	{
		if(currentPanelDistinguisher.currentPanelName.Equals("ContentsProviderPanel"))
			return;

		soundCtrl.ClickPlay();
		helper = WWWHelper.Instance;
		
		if(Application.internetReachability.Equals(NetworkReachability.NotReachable))
		{
			string msg = string.Empty;
			Save.SaveBool("network_connected", false);
			
			#region Alert Message
			if(Application.systemLanguage.Equals(SystemLanguage.Korean))
				msg = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			else if(Application.systemLanguage.Equals(SystemLanguage.English))
				msg = "No network connected.\nNetwork connection needs to be checked.";
			else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
				msg = "无网络连接。\n网络连接需要进行检查。";
			else
				msg = "No network connected.\nNetwork connection needs to be checked.";
			#endregion
			
			alertMessageCtrl.ShowAlertMessage(msg, 3, 0.01f);
			return;
		}
		
		if(searchPanel.activeSelf){
			DisableBoxCollider2D(searchPanel);
		}else{
			DisableBoxCollider2D(mainPanel);
		}
		currentPanelDistinguisher.CurrentPanelIs(contentsProviderPanel);
		
		GetContentsProvider();
	}
	public void GetContentsProvider()
	{
		// Uses the same 0.01 s polling as the hit request, so the two requests are posted one
		// after the other, never both at once.
		InvokeRepeating("SimultaneousUse_contentsProvider",0,0.01f);
	}
	void SimultaneousUse_contentsProvider()
	{
		if(!helper.isUsingHelper)
		{			
			UseWWWServer_contentsProvider();
			
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsProvider");
		}
	}
	void UseWWWServer_contentsProvider()
	{
		// world_id is the only form field; the helper's callback event receives the response.
		string url = "https://www.contents-portal.example/vrworld/world_info.php";
		
		Dictionary<string , string> dic = new Dictionary<string , string>();
		dic.Add("world_id", contentsListPHP.world_id);

		Debug.Log("world_id: " + contentsListPHP.world_id);
		helper.OnHttpRequest += OnHttpRequest_contentsProvider;
		helper.post(100 , url , dic);
	}
	/// <summary>
	/// On error, the spinner is stopped and the outgoing panel's colliders are turned back on so
	/// that panel can be used again. The provider panel is not shown.
	/// </summary>
	void OnHttpRequest_contentsProvider( int id , WWW www  )
	{
		if (www.error != null ){ 
			loadingImgCtrl.CancelRotating();
			Debug.Log("[Error] " + www.error);
			if(searchPanel.activeSelf){
				EnableBoxCollider2D(searchPanel);
			}else{
				EnableBoxCollider2D(mainPanel);
			}
			return;
		}
		
		Debug.Log(www.text);
		// Only row [0] is read below, so an empty JSON array makes the indexing throw.
		json_contentsProvider = JsonMapper.ToObject(www.text);
		jsonCount_contentsProvider = json_contentsProvider.Count;
		helper.isUsingHelper = false;

		//콘텐츠 공급자 이름
		contentsProviderPanelObj.providerName.text = json_contentsProvider[0]["title"].ToString();
		//콘텐츠 공급자 상세
		string detail = json_contentsProvider[0]["detail"].ToString();
		detail = detail.Replace("<br>", "\n");
		contentsProviderPanelObj.providerDetailInfo.text = detail;

		//콘텐츠 공급자 배경화면 가져오기
		StartCoroutine(GetBackground_providerBackground());

		SetTextPanelSize(contentsProviderPanelObj.providerDetailInfo.gameObject);

		contentsProviderPanelObj.addItemContentsProvider.GetContentsList(contentsListPHP.world_id);
		loadingImgCtrl.CancelRotating();
	}
	/// <summary>
	/// Downloads the background first and then the icon, one after the other. Only after both does
	/// it fade the provider panel in over the search panel (if active) or the main panel.
	/// </summary>
	IEnumerator GetBackground_providerBackground()
	{
		WWW worldBackground = new WWW(json_contentsProvider[0]["background"].ToString());
		yield return worldBackground;
		contentsProviderPanelObj.background.texture = worldBackground.texture;
		
		WWW providerIcon = new WWW(json_contentsProvider[0]["icon"].ToString());
		yield return providerIcon;
		contentsProviderPanelObj.providerProfile.texture = providerIcon.texture;
		
		if(searchPanel.activeSelf){
			DisableBoxCollider2D(searchPanel);
			fadeInOut.FadeInAndSetDeactivePreviousObj(contentsProviderPanel, searchPanel, 0.001f);
		}else{
			DisableBoxCollider2D(mainPanel);
			fadeInOut.FadeInAndSetDeactivePreviousObj(contentsProviderPanel, mainPanel, 0.001f);
		}
		
		EnableBoxCollider2D(contentsProviderPanel);
	}

	/// <summary>
	/// Turns a cent string into a dollar string by inserting a point two digits from the end, based
	/// on length alone. For example, "5" becomes "0.05", "75" becomes "0.75", "1500" becomes
	/// "15.00", and exactly "0" becomes "FREE". Empty input and inputs longer than 9 characters
	/// come back unchanged.
	/// </summary>
	string CentToDollar(string _cent)
	{
		switch(_cent.Length)
		{
		case 1:
			if(_cent.Equals("0"))
				_cent = "FREE";
			else
				_cent = "0.0" + _cent;
			break;
		case 2:
			_cent = "0." + _cent;
			break;
		case 3:
			_cent = _cent.Insert(1, ".");
			break;
		case 4:
			_cent = _cent.Insert(2, ".");
			break;
		case 5:
			_cent = _cent.Insert(3, ".");
			break;
		case 6:
			_cent = _cent.Insert(4, ".");
			break;
		case 7:
			_cent = _cent.Insert(5, ".");
			break;
		case 8:
			_cent = _cent.Insert(6, ".");
			break;
		case 9:
			_cent = _cent.Insert(7, ".");
			break;
		}
		if(_cent.Contains("FREE"))
			return _cent;
		else
			return _cent;
	}

	//썸네일을 배경 텍스쳐로 활용하기 위한 대용량 이미지 가져오깅-_-;;
	IEnumerator GetBackground_thumbnailMask()
	{
		// Downloads the full thumbnail URL and replaces the thumbnailImg texture on the mask.
		WWW thumbnailMask = new WWW(contentsListPHP.thumb);
		yield return thumbnailMask;
		contentsDetailPanelObj.thumbnailMask.texture = thumbnailMask.texture;
	}
	
	//backgrknd 이미지 가져오깅-_-;;
	IEnumerator GetBackground_contentsDetail()
	{
		// Downloads contentsListPHP.background into the detail panel's background image.
		WWW background = new WWW(contentsListPHP.background);
		yield return background;
		contentsDetailPanelObj.background.texture = background.texture;
	}
	
	//contents provider 이미지 가져오깅-_-;;
	IEnumerator GetBackground_providerIcon()
	{
		// Needs json_contentsProvider to be already parsed, since it reads the icon URL from row
		// [0].
		WWW providerIcon = new WWW(json_contentsProvider[0]["icon"].ToString());
		yield return providerIcon;
		contentsProviderPanelObj.providerProfile.texture = providerIcon.texture;
	}
	
	//콘텐츠 조회수 1 증가 시키기
	public void AddContentsHit()
	{
		Debug.Log("add one hit for the content");
		// The singleton is fetched again here because this path can run before OnClickProviders
		// has ever set helper.
		helper = WWWHelper.Instance;
		InvokeRepeating("SimultaneousUse_contentsHitAdd",0,0.01f);
	}
	void SimultaneousUse_contentsHitAdd()
	{
		if(!helper.isUsingHelper)
		{			
			UseWWWServer_contentsHitAdd();
			
			helper.isUsingHelper = true;
			CancelInvoke("SimultaneousUse_contentsHitAdd");
		}
	}
	void UseWWWServer_contentsHitAdd()
	{
		string url = "https://www.contents-portal.example/vrworld/contents_hit_add.php";
		
		Dictionary<string , string> dic = new Dictionary<string , string>();
		// contents_id is the only form field posted.
		dic.Add("contents_id", contentsListPHP.id);
		
		helper.OnHttpRequest += OnHttpRequest_contentsHitAdd;
		helper.post(100 , url , dic);
	}
	/// <summary>
	/// On success the response is only logged, and the shared flag is cleared so the next queued
	/// request can post.
	/// </summary>
	void OnHttpRequest_contentsHitAdd( int id , WWW www  )
	{
		if (www.error != null ){ 
			Debug.Log("[Error] " + www.error);
			return;
		}
		
		Debug.Log(www.text);
		helper.isUsingHelper = false;
	}

	/// <summary>
	/// Maps a Korean category name to the device language. Korean returns the input unchanged;
	/// English and every other language get the English names; Chinese gets its own list. Matching
	/// uses Contains, and the first match in the listed order wins; a category that matches nothing
	/// returns an empty string.
	/// </summary>
	private string TranslateCategory(string _category)
	{
		string str = string.Empty;
		if(Application.systemLanguage.Equals(SystemLanguage.Korean))
			str =  _category;
		else if(Application.systemLanguage.Equals(SystemLanguage.English))
		{
			if(_category.Contains("영화/애니메이션"))
				str = "Movie/Animation";
			else if(_category.Contains("자동차"))
				str = "Automobiles";
			else if(_category.Contains("음악"))
				str = "Music";
			else if(_category.Contains("동물"))
				str = "Animals";
			else if(_category.Contains("스포츠"))
				str = "Sports";
			else if(_category.Contains("여행/이벤트"))
				str = "Travel/Event";
			else if(_category.Contains("게임"))
				str = "Games";
			else if(_category.Contains("인물/블로그"))
				str = "People/Blog";
			else if(_category.Contains("코미디"))
				str = "Comedy";
			else if(_category.Contains("엔터테인먼트"))
				str = "Entertainment";
			else if(_category.Contains("뉴스/정치"))
				str = "News/Politics";
			else if(_category.Contains("노하우/스타일"))
				str = "Knowhow/Style";
			else if(_category.Contains("교육"))
				str = "Education";
			else if(_category.Contains("과학기술"))
				str = "Science/technical";
			else if(_category.Contains("비영리/사회운동"))
				str = "Nonprofit/Social Movement";
		}
		else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
		{
			if(_category.Contains("영화/애니메이션"))
				str = "电影 / 动画";
			else if(_category.Contains("자동차"))
				str = "汽车";
			else if(_category.Contains("음악"))
				str = "音乐";
			else if(_category.Contains("동물"))
				str = "动物";
			else if(_category.Contains("스포츠"))
				str = "体育";
			else if(_category.Contains("여행/이벤트"))
				str = "旅行 / 事件";
			else if(_category.Contains("게임"))
				str = "游戏";
			else if(_category.Contains("인물/블로그"))
				str = "人 / 博客";
			else if(_category.Contains("코미디"))
				str = "喜剧";
			else if(_category.Contains("엔터테인먼트"))
				str = "娱乐";
			else if(_category.Contains("뉴스/정치"))
				str = "新闻 / 政治";
			else if(_category.Contains("노하우/스타일"))
				str = "知识 / 样式";
			else if(_category.Contains("교육"))
				str = "教育";
			else if(_category.Contains("과학기술"))
				str = "科学 / 技术";
			else if(_category.Contains("비영리/사회운동"))
				str = "非营利 / 社会运动";
		}
		else
		{
			if(_category.Contains("영화/애니메이션"))
				str = "Movie/Animation";
			else if(_category.Contains("자동차"))
				str = "Automobiles";
			else if(_category.Contains("음악"))
				str = "Music";
			else if(_category.Contains("동물"))
				str = "Animals";
			else if(_category.Contains("스포츠"))
				str = "Sports";
			else if(_category.Contains("여행/이벤트"))
				str = "Travel/Event";
			else if(_category.Contains("게임"))
				str = "Games";
			else if(_category.Contains("인물/블로그"))
				str = "People/Blog";
			else if(_category.Contains("코미디"))
				str = "Comedy";
			else if(_category.Contains("엔터테인먼트"))
				str = "Entertainment";
			else if(_category.Contains("뉴스/정치"))
				str = "News/Politics";
			else if(_category.Contains("노하우/스타일"))
				str = "Knowhow/Style";
			else if(_category.Contains("교육"))
				str = "Education";
			else if(_category.Contains("과학기술"))
				str = "Science/technical";
			else if(_category.Contains("비영리/사회운동"))
				str = "Nonprofit/Social Movement";
		}
		return str;
	}
	
	private void LanguageSet()
	{
		#region 언어팩 맞추기
		// Only the uploading label is localized here; the other texts are localized where they are
		// built.
		if(Application.systemLanguage.Equals(SystemLanguage.Korean))
			uploadingText.text = "업로드 중...";
		else if(Application.systemLanguage.Equals(SystemLanguage.English))
			uploadingText.text = "Uploading...";
		else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
			uploadingText.text = "上传...";
		else
			uploadingText.text = "Uploading...";
		#endregion
	}

	/// <summary>
	/// Disables every BoxCollider found by GetComponentsInChildren, which skips inactive children.
	/// For edge colliders named Collider_L/R/T/B, it also resets the parent's ColliderItem counters
	/// to 0, so each such parent must carry a ColliderItem.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel)
	{
		BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();
		for(int i = 0;i < boxColliders.Length;i++)
		{
			boxColliders[i].enabled = false;
			string _name = boxColliders[i].name;
			if(_name.Equals("Collider_L") || _name.Equals("Collider_R") || _name.Equals("Collider_T") || _name.Equals("Collider_B"))
			{
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
			}
		}
	}
	
	/// <summary>
	/// The first pass turns on at most two colliders named EnableCollider_V or EnableCollider_H,
	/// stopping at the second one found.
	/// </summary>
	void EnableBoxCollider2D(GameObject _panel)
	{
		BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();
		
		int j = 0;
		for(int i = 0;i < boxColliders.Length;i++)
		{
			string _name = boxColliders[i].name;
			if(_name.Equals("EnableCollider_V") || _name.Equals("EnableCollider_H"))
			{
				boxColliders[i].enabled = true;
				j++;
				if(j.Equals(2))
					break;
			}
		}
		
		// The second pass sets every collider's final state. Edge colliders first reset their
		// parent's counters to 0. Then any collider that has its own ColliderItem is enabled only
		// when both counters equal 2; the else-if is reached only in that case. Colliders without
		// a ColliderItem, including edge and EnableCollider ones, end up enabled. Because counters
		// are reset during this loop, the outcome depends on the order of the children.
		for(int i = 0;i < boxColliders.Length;i++)
		{
			string _name = boxColliders[i].name;
			if(_name.Equals("Collider_L") || _name.Equals("Collider_R") || _name.Equals("Collider_T") || _name.Equals("Collider_B"))
			{
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
				boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
				boxColliders[i].enabled = false;
			}
			if(boxColliders[i].GetComponent<ColliderItem>() != null)
			{
				if(!boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) 
				   || !boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					boxColliders[i].enabled = false;
				}
				else if(boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) 
				   || boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
				{
					boxColliders[i].enabled = true;
				}
			}else{boxColliders[i].enabled = true;}
		}
	}
}
