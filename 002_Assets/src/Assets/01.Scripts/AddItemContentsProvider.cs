using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class AddItemContentsProvider : MonoBehaviour
{
    #region
    public GameObject itemObject;                                   // Item Prefab을 저장함
    public GameObject itemObjectBundle;                             // ItemBundle Prefab을 저장함.
    GameObject itemObject_prv;                                      // 생성된 마지막 item의 정보가 저장됨
    GameObject itemObjectBundle_prv;                                // 생성된 마지막 item bundle의 정보가 저장됨
    RectTransform itemObjectRect;                                   // 생성된 item의 RectTransform 정보
    public RectTransform scrollPanel;                              // item list의 RectTransform 정보

    public float posX;              // 컨텐츠를 배치할 x축 기준 위치,변경하지 말것
    public float posY;              // 컨텐츠를 배치할 y축 기준 위치, 변경하지 말것
    /// <summary>
    /// Holds one item width after an odd item and 0 after an even one, and is added to the scroll
    /// length.
    /// </summary>
    public float restNum;   // 컨텐츠가 짝수로 끝나지 않을 때 짝수화를 위해 추가되는 승수, 변경하지 말것
    public float padd_x;       // 컨텐츠 사이의 x축 간격. 컨텐츠 크기 조정으로 인해 수정 필요. 
    public float padd_y;        // 컨텐츠 사이의 y축 간격. 컨텐츠 크기 조정으로 인해 수정 필요.
    /// <summary>
    /// Index of the next row in json_trueProviderContents to show, and also the number of items
    /// placed. DestroyItem resets it to 0.
    /// </summary>
    public int itemNum;  // 추가된 item의 number
    float ratio;           //inspector에서 set해준 panel의 크기가 달라질 수 있으므로 기준이 되는 panel의 height를 가지고 비율을 구한다.

    #region JsonData variable
    JsonData json_providerContents;                                                  // JsonData의 contents_list.php 응답 정보를 담고 있는 변수
    int jsonCount_providerContents;                                                          // json 파일의 length를 저장함
    string world_id;
    #endregion

    #region True JsonData variable
    JsonData json_trueProviderContents;                                          // status가 true 또는 encoding인 contents_list.php 정보만 저장
    int jsonCount_trueProviderContents;                                                  // status가 true 또는 encoding인 정보의 length를 저장
    #endregion

    public LoadingImgCtrl loadingImgCtrl;                   // loadingImg 컨트롤을 위한 class instance
    public FadeInOut fadeInOut;                                            // 페이드인아웃 컨트롤을 위한 class instance
    public GameObject mainPanel;                                     // 메인패널 instance
    public GameObject searchPanel;                         // 서치패널 instance
    public GameObject contentsDetailPanel;                // 콘텐츠디테일패널 instance
    public GameObject _contentsDetailPanel;             // _콘텐츠디테일패널 instance
    public GameObject contentsProviderPanel;         // 콘텐츠 프로바이더 패널 instance
    public GameObject addReview_Button;                  // addReview 버튼 instance
    public ContentsDetailManager contentsDetailManager;             // 콘텐츠디테일 매니저 instance
    public VRCursorManager vrCursorManager;                   // vrCursorManager instance
    public ModeChange modeChange;                                        // 모드 변경기능을 컨트롤하기 위한 class instance
    public HomeManager homeManager;                                     // 홈 매니저 instance
    public VR_ContentsDetailManager vr_contentsDetailManager;    // vr 콘텐츠 디테일 매니저 instance
    public CurrentPanelDistinguisher currentPanelDistinguisher;  // 현재 패널을 구분하기 위한 class instance
    public AddReviewManager addReviewManager;                  // 리뷰 추가를 위한 class instance
    public PaymentCtrl paymentCtrl;                                             // 결재 기능을 위한 class instance
    public SoundCtrl soundCtrl;                                                         // 사운드 기능을 위한 class instance
    public AlertMessageCtrl alertMessageCtrl;                            // 경고 메시지 기능을 위한 class instance

    /// <summary>
    /// These scene references are copied field by field into each item's ContentsDetails in
    /// AddItem.
    /// </summary>
    [Serializable] public struct ContentsDetailPanelObj         // ContentsDetail Panel의 하위 object
    {
        public RawImage thumbnailMask;                              // thumbnail을 감쌀 mask instance
        public RawImage contentsThumbnail;                         // contents의 썸네일
        public Text contentsTitle;                                                // contents의 타이틀
        public RawImage providerProfile;                                 // contents 제공자의 프로필 이미지
        public Text providerName;                                             // contents 제공자의 이름
        public Text views;                                                            // contents의 조회수
        public Text playButtonText;                                      // contents의 구입/무료 표시
        public Text contentsDescription;                             // contents의 상세설명
        public Image[] screenShots;                                     // contents의 screenshots
        public RawImage background;                                // contents의 background
        public AddItemScreenShot addItemScreenShot;       // addItem을 위한 instance of AddItemScreenShot
        public AddItemReview addItemReview;                    // addItem을 위한 instance of AddItemReview
    }
    public ContentsDetailPanelObj contentsDetailPanelObj;   // 콘텐츠 디테일 패널의 하위 Object 묶음 instance

    /// <summary>
    /// These references are copied field by field into each item's ContentsDetails in AddItem.
    /// </summary>
    [Serializable] public struct ContentsProviderPanelObj       // ContentsProvider Panel의 하위 Object
    {
        public RawImage background;                                         //contents의 background
        public RawImage providerProfile;                                       //contents의 providerProfile
        public Text providerName;                                              //contents의 providerName
        public Text providerDetailInfo;                                        //contents의 providerDetailInfo
        public AddItemContentsProvider addItemContentsProvider;    //addItem을 위한 instance of AddItemContentsProvider
    }
    public ContentsProviderPanelObj contentsProviderPanelObj;   //콘텐츠 프로바이더의 프로필 패널의 하위 Object들의 묶음 instance

    #region BROADCASTING
    public WWWHelper helper;
    #endregion
    public string contents_runlang;

    public bool invokeCheck;

    bool firstAddedItem = true;                                             // contents list에 처음 추가된 아이템인지 알려주는 flag
    string option = "2";                                                             // 2인경우 제공자가 제공한 json 파일의 List를 가져옴. 6인경우 해당 제공자의 목록을 가져옴
    #endregion

    void Start()
    {
        // Picks the lang parameter sent with the list request. Any language other than the four
        // listed falls back to "us".
        switch (Application.systemLanguage)                 // 기기의 게임시작시 사용언어가 뭔지 체크한다
        {
            case SystemLanguage.Korean:
                contents_runlang = "kr";
                break;

            case SystemLanguage.English:
                contents_runlang = "us";
                break;

            case SystemLanguage.Chinese:
                contents_runlang = "cn";
                break;

            case SystemLanguage.Japanese:
                contents_runlang = "jp";
                break;

            default:
                contents_runlang = "us";
                break;
        }

        option = "2";

        float panelHeight = GetComponent<RectTransform>().rect.height;
        float prevPanelHeight = 868;                                                     // 868 is based on the height of the panel used for making itemObject prefab

        // Scales item positions and sizes to the panel's actual height. Example: a panel 434 high
        // gives ratio 0.5, so every item is drawn at half the prefab size.
        ratio = panelHeight / prevPanelHeight;

        Debug.Log("panel height: " + panelHeight + ", ratio: " + ratio);
    }
    /// <summary>
    /// 특정 월드의 컨텐츠 리스트를 얻어오는 함수
    /// invoke 함수로 time을 delay시키는 이유는 그렇지 않으면 다른 instance인 WWWHelper로 인해 한번 더 webget이 호출되서 json load시 
    /// thumb, id에 대한 정보가 잘못된 곳에서 호출되서 개고생함.. 따라서 두가지 방법을 생각했는데 첫번째는 ienumerator를 이용해 delay 시키는 방법,
    /// 두번째는 invoke 함수를 이용해 delay시키는 방법.. ienumerator로 해결하고 싶었지만 그렇게 하기엔 앞으로 이사이클 콘텐츠 디테일 프로바이더 
    /// 셋다 가져올때 통일이 안될꺼 같아서 invoke를 통해 구현함
    /// </summary>
    /// <param name="_world_id"></param>
    public void GetContentsList(string _world_id)
    {
        // When offline, the state is saved and the alert shown, and the method returns before the
        // helper is touched, so no polling or request starts.
        if(Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string alertMessage = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage = "No network connected.\nNetwork connection needs to be checked.";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                alertMessage = "无网络连接。\n网络连接需要进行检查。";
            }
            else
            {
                alertMessage = "No network connected.\nNetwork connection needs to be checked.";
            }
            alertMessageCtrl.ShowAlertMessage(alertMessage, 3f, 0.01f);
            return;
        }

        helper = WWWHelper.Instance;
        world_id = _world_id;

        InvokeRepeating("SimultaneousUse_contents", 0F, 0.01F);                                         // WWWHelper instance를 동시에 사용하지 않기위해 delay를 준다.
    }

    /// <summary>
    /// Polls every 0.01 s until no other list holds the shared WWWHelper, then claims it and stops
    /// polling, so each GetContentsList call sends one request. The flag is released in
    /// OnHttpRequest_contents after parsing.
    /// </summary>
    void SimultaneousUse_contents()                                  // WWWHelper instance를 동시에 사용하지 않기위해 delay를 준다.
    {
        if (!(helper.isUsingHelper))
        {
            UseWWWServer_contents();

            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_contents");
        }
    }

    /// <summary>
    /// wwwHelper를 통해 서버로부터 json 정보 가져옴
    /// </summary>
    void UseWWWServer_contents()
    {
        // Dictionary values are for posting
        string url = "https://www.contents-host.example/vrworld/contents_list.php";
        Dictionary<string, string> param = new Dictionary<string, string>();
        Debug.Log("option: " + option);
        param.Add("option", option);
        param.Add("member_id", Load.LoadString("member_id"));
        param.Add("search", string.Empty);
        param.Add("world_id", world_id);
        param.Add("os", "android");
        param.Add("lang", contents_runlang);

        helper.OnHttpRequest += OnHttpRequest_contents;

        helper.post(100, url, param);
    }

    /// <summary>
    /// php파일을 읽어오는 중 error가 나면 에러 출력
    /// www.text에 반환값이 string형태로 저장됨..
    /// 작동구조인 즉슨 url의 받아와야하는 json 파일이 url에 맞추어 formatting된 string 형태로 반환된다
    /// </summary>
    /// <param name="id"></param>
    /// <param name="www"></param>
    void OnHttpRequest_contents(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);
        json_providerContents = JsonMapper.ToObject(www.text);
        jsonCount_providerContents = json_providerContents.Count;

        #region LOAD ONLY STATUS TRUE
        json_trueProviderContents = new JsonData();
        int trueCount = 0;
        for (int i = 0; i < jsonCount_providerContents; i++)                                  // load only status true
        {
            // Only rows with status "true" or "encoding" are kept. Every later index refers to
            // this filtered list, not to the raw response.
            if (json_providerContents[i]["status"].ToString().Equals("true") || json_providerContents[i]["status"].ToString().Equals("encoding"))                // status가 true 또는 encoding이 아니면 출력하지 않음
            {
                json_trueProviderContents.Add(json_providerContents[i]);
                trueCount++;
            }
        }

        // LitJson's Count throws on a JsonData that never received an element, because it is not
        // yet an array. The counter guards that case, so a response whose rows are all filtered
        // out gives a length of 0 instead of an exception.
        if (!trueCount.Equals(0))
            jsonCount_trueProviderContents = json_trueProviderContents.Count;                  // update length of contents
        else
            jsonCount_trueProviderContents = 0;
        #endregion

        // The helper is released before the list is built, so another list waiting in its polling
        // loop can send its request.
        helper.isUsingHelper = false;                                                                                       // helper instance를 사용왼료하였음 false로 바꾼다.
        InitializeContentsList();
    }

    /// <summary>
    /// 하위 item들을 초기화 시킨다.
    /// </summary>
    public void InitializeContentsList()
    {
        // The old bundle and counters are cleared first, so AddItemFunction starts at row 0 of the
        // newly filtered data.
        DestroyItem();                                                              // 하위컨텐츠 항목들 삭제

        Debug.Log("contents list has been initialized.");

        loadingImgCtrl.RotateLoadingImg();
        // The loading image spins during the 2 s delay and is stopped in AddItemFunction.
        Invoke("AddItemFunction", 2F);
    }

    /// <summary>
    /// 하위 컨텐츠 항목을 전부 삭제한다.
    /// </summary>
    public void DestroyItem()
    {
        // Nothing is reset when no bundle exists yet. The first load relies on itemNum, posX and
        // firstAddedItem holding their initial values.
        if (itemObjectBundle_prv != null)           // 삭제할 object가 있을때만 삭제한다.
        {
            firstAddedItem = true;
            Destroy(itemObjectBundle_prv);
            itemNum = 0;
            posX = 0;
            // itemObjectRect is the last item, a child of the bundle just destroyed. Destroy takes
            // effect at the end of the frame, so it can still be written here.
            itemObjectRect.localPosition = Vector3.zero;
            scrollPanel.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// 맨 처음 컨텐츠 List를 category에 맞추어 가져온 후 아이템 object를 긁어모으고 하위 item들을 추가하는 함수
    /// </summary>
    private void AddItemFunction()
    {
        // Pages of 10. With 25 listed rows the calls add 10 (itemNum 0), then 10 (itemNum 10),
        // then 5 (20 > 15). invokeCheck is set only after a full page, so once the short final
        // page is added the trigger loads no more. When exactly 10 remain, a full page is added
        // and one later trigger adds nothing. With 0 rows, resultNum is 0 and nothing is added.
        if (itemNum > jsonCount_trueProviderContents - 10)                                     // 남은 컨텐츠가 10개보다 적으면 남은 만큼만 추가
        {
            int resultNum = jsonCount_trueProviderContents - itemNum;
            for (int i = 0; i < resultNum; i++)
            {
                AddItem();
            }
        }
        else
        {
            for (int i = 0; i < 10; i++)
            {
                AddItem();
            }
            invokeCheck = true;
        }

        loadingImgCtrl.CancelRotating();
    }

    /// <summary>
    /// scrollpanel의 끝에서 trigger가 발동된 경우 10의 배수로 숫자를 새로 추가시켜준다. 
    /// Invoke를 넣은 이유는 itemobject안에 파일을 웹에 요청하므로 약간의 delay를 줘야 자연스럽다.
    /// </summary>
    /// <param name="other"></param>
    void OnTriggerEnter(Collider other)
    {
        // invokeCheck is cleared at once so repeated trigger entries during the 0.5 s delay do not
        // queue extra pages. AddItemFunction sets it again only after a full page.
        if (other.gameObject.CompareTag("MoreItem") && invokeCheck)      // trigger된 Object의 태그가 MoreItem인 경우만
        {
            Invoke("AddItemFunction", 0.5F);
            invokeCheck = false;
        }
    }

    /// <summary>
    /// item을 가리키는 instance를 이용해 아이템을 생성한 뒤 panel에 추가시키고, item panel의 posX값을 조절해 item을 다음 item위치
    /// 에 배치하도록 해준다.
    /// </summary>
    private void AddItem()
    {
        float panelHeight = GetComponent<RectTransform>().rect.height;
        // The two rows sit a quarter of the panel height above and below the center. Example: a
        // panel 868 high gives rows at y = 217 and -217.
        float posY_first = panelHeight / 4;

        if (firstAddedItem)      // 처음 추가된 item이면 ItemBundle을 먼저 추가시킨다. ItemBundle에 Item이 여러 개 추가된다.
        {
            itemObjectBundle_prv = Instantiate(itemObjectBundle) as GameObject;                     // ItemBundle Prefab을 동적으로 생성한 다음 instance에 대입
            itemObjectBundle_prv.transform.SetParent(transform);                                         // 생성된 ItemBundle을 ContentsScrollPanel의 하위에 위치시킨다.

            RectTransform itemBundle_rect = itemObjectBundle_prv.GetComponent<RectTransform>();            // itemObjectBundle의 rectTransform을 instance에 저장한다.
            itemBundle_rect.localScale = Vector3.one;                                                       // panel의 size를 1배수한다.
            itemBundle_rect.localPosition = Vector3.zero;                                                  // panel의 position을 초기화한다.(원래 스케일로 옮긴다 고로 0으로 초겉밧을 준다.)

            itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;  // 생성된 panel의 회전각(Euler상에서의 angle)을 일정 하게 바꿔줌.

            (scrollPanel as RectTransform).localPosition = Vector3.zero;                                                // item이 처음에 여러 여백 없이 panel의 (0,0)에 위치할 수 있도록 해줌.

            firstAddedItem = false;

            posX = padd_x;

            // posY is reset here for every new bundle, because DestroyItem leaves it at its last
            // sign.
            posY = posY_first;
        }

        #region ItemBundle 생성 다음 Item생성
        // Item 생성
        itemObject_prv = Instantiate(itemObject) as GameObject;         // item Prefab을 동적으로 생성한 다음 instance에 대입
        itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);    // 생성된 itemObject을 itemObjectBundle_prv의 하위로 위치시킨다.
        itemObjectRect = itemObject_prv.GetComponent<RectTransform>();    // itemObject prefab의  RectTransform을 instance에 대입
        itemObjectRect.localPosition = new Vector3(posX * ratio, posY, 0);     // item Panel의 position을 인자posX에 맞추어 배치한다
        itemObjectRect.localScale = new Vector3(ratio, ratio, 1);                         //panel의 size를 ratio에 맞춘다.
        itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;  // 생성된 panel의 회전각(Euler상에서의 angle)을 일정 하게 바꿔줌.

        #region REFERENCE ADD TO ContentsItem
        ContentsDetails contentsDetails = itemObject_prv.transform.FindChild("ContentsItem").GetComponent<ContentsDetails>();
        contentsDetails.mainPanel = mainPanel;
        contentsDetails.searchPanel = searchPanel;
        contentsDetails.contentsDetailPanel = contentsDetailPanel;
        contentsDetails.addReview_Button = addReview_Button;
        contentsDetails.contentsProviderPanel = contentsProviderPanel;
        contentsDetails._contentsDetailPanel = _contentsDetailPanel;
        contentsDetails.fadeInOut = fadeInOut;
        contentsDetails.homeManager = homeManager;
        contentsDetails.contentsDetailManager = contentsDetailManager;
        contentsDetails.modeChange = modeChange;
        contentsDetails.loadingImgCtrl = loadingImgCtrl;
        contentsDetails.vr_contentsDetailManager = vr_contentsDetailManager;
        contentsDetails.currentPanelDistinguisher = currentPanelDistinguisher;
        contentsDetails.addReviewManager = addReviewManager;
        contentsDetails.paymentCtrl = paymentCtrl;
        contentsDetails.soundCtrl = soundCtrl;
        contentsDetails.alertMessageCtrl = alertMessageCtrl;
        #endregion

        #region REFERENCE ADD TO CURSORMANAGER
        Transform contentsItem = itemObject_prv.transform.FindChild("ContentsItem");
        contentsItem.FindChild("Thumbnail").GetComponent<VR_ContentsDetails>().vrCursorManager = vrCursorManager;
        contentsItem.FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<VR_ContentsDetails>().vrCursorManager = vrCursorManager;
        // The provider profile's Button is disabled in this list, but its VR_ContentsDetails still
        // receives the cursor manager.
        contentsItem.FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<Button>().enabled = false;
        #endregion

        Transform background = itemObject_prv.transform.FindChild("ContentsItem").FindChild("BackGround");


        string strView = string.Empty;
        if(Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            strView = "조회수 ";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.English))
        {
            strView = "Views ";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            strView = "Views ";
        }
        else
        {
            strView = "Views ";
        }

        // itemNum is the 0-based index of the row being shown. It is incremented only near the end
        // of this method, so every read here refers to the same row.
        background.FindChild("ContentsTitle").GetComponent<Text>().text = json_trueProviderContents[itemNum]["title"].ToString();
        background.FindChild("ContentsProvider").GetComponent<Text>().text = json_trueProviderContents[itemNum]["worldname"].ToString();
        background.FindChild("Views").GetComponent<Text>().text = strView + InsertCommaForViews(json_trueProviderContents[itemNum]["hit"].ToString());

        // 인코딩 중일 때는 인코딩 중이라고 보여줌, 콘텐츠 리스트로부터 받아온 status 정보를 가지고 판별함
        if(!(json_trueProviderContents[itemNum]["status"].ToString().Equals("encoding")))
        {
            // Only rows whose status is "encoding" keep the Uploading overlay; for "true" rows it
            // is destroyed.
            Destroy(itemObject_prv.transform.FindChild("ContentsItem").FindChild("Uploading").gameObject);
        }

        #region WEBSERVER WITH WWW
        // The row index and the item object are passed as arguments because itemNum and
        // itemObject_prv are overwritten by the next AddItem call long before the downloads
        // finish. Each coroutine reads its URL from json_trueProviderContents[i] right away,
        // before its first yield.
        StartCoroutine(GetThumb(itemNum, itemObject_prv, contentsDetails));
        StartCoroutine(GetIcon(itemNum, itemObject_prv, contentsDetails));
        #endregion
        #endregion

        #region REFERENCE ADD
        contentsDetails.contentsDetailPanelObj.thumbnailMask = contentsDetailPanelObj.thumbnailMask;
        contentsDetails.contentsDetailPanelObj.contentsThumbnail = contentsDetailPanelObj.contentsThumbnail;
        contentsDetails.contentsDetailPanelObj.contentsTitle = contentsDetailPanelObj.contentsTitle;
        contentsDetails.contentsDetailPanelObj.providerProfile = contentsDetailPanelObj.providerProfile;
        contentsDetails.contentsDetailPanelObj.providerName = contentsDetailPanelObj.providerName;
        contentsDetails.contentsDetailPanelObj.views = contentsDetailPanelObj.views;
        contentsDetails.contentsDetailPanelObj.playButtonText = contentsDetailPanelObj.playButtonText;
        contentsDetails.contentsDetailPanelObj.contentsDescription = contentsDetailPanelObj.contentsDescription;
        contentsDetails.contentsDetailPanelObj.screenShots = contentsDetailPanelObj.screenShots;
        contentsDetails.contentsDetailPanelObj.background = contentsDetailPanelObj.background;
        contentsDetails.contentsDetailPanelObj.addItemScreenShot = contentsDetailPanelObj.addItemScreenShot;
        contentsDetails.contentsDetailPanelObj.addItemReview = contentsDetailPanelObj.addItemReview;

        contentsDetails.contentsProviderPanelObj.background = contentsProviderPanelObj.background;
        contentsDetails.contentsProviderPanelObj.providerProfile = contentsProviderPanelObj.providerProfile;
        contentsDetails.contentsProviderPanelObj.providerName = contentsProviderPanelObj.providerName;
        contentsDetails.contentsProviderPanelObj.providerDetailInfo = contentsProviderPanelObj.providerDetailInfo;
        contentsDetails.contentsProviderPanelObj.addItemContentsProvider = contentsProviderPanelObj.addItemContentsProvider;
        #endregion

        #region ADD INFORMATION FOR CONTENTS
        contentsDetails.contentsListPHP.id = json_trueProviderContents[itemNum]["id"].ToString();
        contentsDetails.contentsListPHP.status = json_trueProviderContents[itemNum]["status"].ToString();
        contentsDetails.contentsListPHP.category = json_trueProviderContents[itemNum]["category"].ToString();
        contentsDetails.contentsListPHP.thumb = json_trueProviderContents[itemNum]["thumb"].ToString();
        contentsDetails.contentsListPHP.title = json_trueProviderContents[itemNum]["title"].ToString();
        contentsDetails.contentsListPHP.world_id = json_trueProviderContents[itemNum]["world_id"].ToString();
        contentsDetails.contentsListPHP.hit = json_trueProviderContents[itemNum]["hit"].ToString();
        contentsDetails.contentsListPHP.down = json_trueProviderContents[itemNum]["down"].ToString();
        contentsDetails.contentsListPHP.detail = json_trueProviderContents[itemNum]["detail"].ToString();
        contentsDetails.contentsListPHP.cost = json_trueProviderContents[itemNum]["cost"].ToString();
        contentsDetails.contentsListPHP.movieurl = json_trueProviderContents[itemNum]["movieurl"].ToString();
        contentsDetails.contentsListPHP.movie3d = json_trueProviderContents[itemNum]["movie3d"].ToString();
        contentsDetails.contentsListPHP.screenshot = json_trueProviderContents[itemNum]["screenshot"].ToString();
        contentsDetails.contentsListPHP.createTime = json_trueProviderContents[itemNum]["createtime"].ToString();
        contentsDetails.contentsListPHP.icon = json_trueProviderContents[itemNum]["icon"].ToString();
        contentsDetails.contentsListPHP.admin = json_trueProviderContents[itemNum]["admin"].ToString();
        contentsDetails.contentsListPHP.background = json_trueProviderContents[itemNum]["background"].ToString();
        contentsDetails.contentsListPHP.worldName = json_trueProviderContents[itemNum]["worldname"].ToString();
        contentsDetails.contentsListPHP.contents_version = json_trueProviderContents[itemNum]["contents_version"].ToString();
        contentsDetails.contentsListPHP.contents_password = json_trueProviderContents[itemNum]["contents_password"].ToString();
        #endregion

        #region ADD ITEM
        // Items fill two rows. The first item of each column goes at +posY_first and the second at
        // -posY_first, so posY flips sign after every item.
        posY = -posY;                                                                                                      // item을 2개씩 배열하였으므로 y값을 바꿔줌
        itemNum++;                                                                                                        // item의 갯수 증가

        // The name uses the 1-based count after the increment, so the first item is Content1.
        itemObject_prv.name = "Content" + itemNum.ToString();

        if ((itemNum % 2).Equals(0))                                                                                 // item이 짝수일 경우(다음 bundle로)                                           
        {
            // posX is kept in unscaled prefab units, because rect.width ignores the item's own
            // localScale. It is multiplied by ratio only when placing. Example: with padd_x 20,
            // width 300 and ratio 0.5, items 1 and 2 sit at x 10. posX then becomes 340, and items
            // 3 and 4 sit at x 170.
            posX += itemObjectRect.rect.width + padd_x;                                                                // 다음 bundle의 첫번째 item의 posX를 결정하고 있음

            restNum = 0;
        }
        else                                                                                                                   // item이 홀수일 경우(같은 bundle내)
        {
            // After an odd item its column has no second item yet and posX has not advanced, so
            // restNum adds one item width to keep the scroll length covering that column.
            restNum = itemObjectRect.rect.width;                                                             // posY가 홀수이므로 총 길이가 조금 짧아질 가능성이 있는 것을 조정
        }

        if (itemNum < jsonCount_trueProviderContents)                                                          // item의 갯수가 contents List 갯수에 도달하지 못했을 때
        {
            // While more rows remain, the scroll length is (posX + restNum + 2·padd_x)·ratio. With
            // the numbers above, item 1 gives (20 + 300 + 40)·0.5 = 180 and item 2 gives (340 + 0
            // + 40)·0.5 = 190.
            scrollPanel.sizeDelta = new Vector2((posX + restNum + padd_x * 2) * ratio, 0);                   // restNum ensures the length of the scroll bar is even number
            float scrollPanelBoxCenterY = scrollPanel.GetComponent<BoxCollider>().center.y;                         // scroll Panel의 box center의 y축값 가지고옴
            // The collider's x follows posX, so the end-of-list trigger moves along with the last
            // column.
            scrollPanel.GetComponent<BoxCollider>().center = new Vector3(posX * ratio, scrollPanelBoxCenterY, 0);  // trigger될 scrollPanel의 boxCollider position x을 item 하나 추가되는 만큼 조정
        }
        else if ((jsonCount_trueProviderContents % 2).Equals(0))                                                // item 갯수가 짝수일 경우
        {
            // Even total: posX already includes the trailing padd_x of the last full column, so
            // posX alone is the length.
            scrollPanel.sizeDelta = new Vector2(posX * ratio, 0);
            float scrollPanelBoxCenterY = scrollPanel.GetComponent<BoxCollider>().center.y;                         // scroll Panel의 box center의 y축값 가지고옴
            scrollPanel.GetComponent<BoxCollider>().center = new Vector3(posX * ratio, scrollPanelBoxCenterY, 0);  // trigger될 scrollPanel의 boxCollider position x을 item 하나 추가되는 만큼 조정
        }
        else                                                                                                                        // item 갯수가 홀수일 경우
        {
            // Odd total: the last column holds one item, so its width (restNum) and one padding
            // are added to posX.
            scrollPanel.sizeDelta = new Vector2((posX + restNum + padd_x) * ratio, 0);
            float scrollPanelBoxCenterY = scrollPanel.GetComponent<BoxCollider>().center.y;                         // scroll Panel의 box center의 y축값 가지고옴
            scrollPanel.GetComponent<BoxCollider>().center = new Vector3(posX * ratio, scrollPanelBoxCenterY, 0);  // trigger될 scrollPanel의 boxCollider position x을 item 하나 추가되는 만큼 조정
        }
        #endregion
    }

    /// <summary>
    /// php 파일의 cent 단위 값을 dollar 표기로 바꿔줌. 0이면 FREE로 표시
    /// </summary>
    /// <param name="_cent"></param>
    /// <returns></returns>
    private string CentToDollar(string _cent)
    {
        // Inserts a point before the last two digits: "5" gives "0.05", "45" gives "0.45", "1999"
        // gives "19.99", and "0" gives "FREE". Strings longer than 9 characters are returned
        // unchanged.
        switch (_cent.Length)
        {
            case 1:
                if (_cent.Equals("0"))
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

        if (_cent.Contains("FREE"))
            return _cent;
        else
            return _cent;
    }

    /// <summary>
    /// contents의 view의 숫자에 3자리당 comma 추가해줌
    /// </summary>
    /// <param name="_views"></param>
    /// <returns></returns>
    private string InsertCommaForViews(string _views)
    {
        string comma = ",";
        // Each later insert position counts the commas already added: "1234567" becomes "1,234567"
        // and then "1,234,567". Strings of up to 3 or more than 11 characters are returned
        // unchanged.
        switch (_views.ToCharArray().Length)
        {
            case 1:
            case 2:
            case 3:
                break;
            case 4:
                _views = _views.Insert(1, comma);
                break;
            case 5:
                _views = _views.Insert(2, comma);
                break;
            case 6:
                _views = _views.Insert(3, comma);
                break;
            case 7:
                _views = _views.Insert(1, comma);
                _views = _views.Insert(5, comma);
                break;
            case 8:
                _views = _views.Insert(2, comma);
                _views = _views.Insert(6, comma);

                break;
            case 9:
                _views = _views.Insert(3, comma);
                _views = _views.Insert(7, comma);
                break;
            case 10:
                _views = _views.Insert(1, comma);
                _views = _views.Insert(5, comma);
                _views = _views.Insert(9, comma);
                break;
            case 11:
                _views = _views.Insert(2, comma);
                _views = _views.Insert(6, comma);
                _views = _views.Insert(10, comma);
                break;
        }

        return _views;
    }

    /// <summary>
    /// www file 가져오는 함수들
    /// </summary>
    IEnumerator GetThumb(int i, GameObject _itemObj, ContentsDetails _contentsDetails)                   // returns WWW file url that is stored in thumb variable 
    {
        // yield return on the WWW waits until the download ends. The texture is then set on both
        // the list item and its ContentsDetails.
        WWW thumb = new WWW(json_trueProviderContents[i]["thumb"].ToString());
        yield return thumb;

        //do things after loading thumb image
        _itemObj.transform.FindChild("ContentsItem").FindChild("Thumbnail").GetComponent<RawImage>().texture = thumb.texture;

        _contentsDetails.thumbnailImg = thumb.texture;
    }
    IEnumerator GetIcon(int i, GameObject _itemObj, ContentsDetails _contentsDetails)
    {
        WWW icon = new WWW(json_trueProviderContents[i]["icon"].ToString());
        yield return icon;

        _itemObj.transform.FindChild("ContentsItem").FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<RawImage>().texture = icon.texture;

        _contentsDetails.providerProfileImg = icon.texture;
    }
}
