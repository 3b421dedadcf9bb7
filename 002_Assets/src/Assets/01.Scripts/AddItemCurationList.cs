using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class AddItemCurationList : MonoBehaviour {
    #region
    public GameObject itemObject;                                   // Item Prefab을 저장함
    public GameObject itemObjectBundle;                             // ItemBundle Prefab을 저장함.
    GameObject itemObject_prv;                                      // 생성된 마지막 item의 정보가 저장됨
    GameObject itemObjectBundle_prv;                                // 생성된 마지막 item bundle의 정보가 저장됨
    RectTransform itemObjectRect;                                   // 생성된 item의 RectTransform 정보
    public RectTransform scrollPanel;                              // item list의 RectTransform 정보

    public float posY;              // 컨텐츠를 배치할 y축 기준 위치, 변경하지 말것
    public float padd_y;        // 컨텐츠 사이의 y축 간격. 
    public int itemNum;  // 추가된 item의 number

    private JsonData json_curation;                  // JsonData의 curation_list.php 응답 정보를 담고 있는 변수
    private int jsonCount_curation;          // json 파일의 length를 저장함

    [Serializable]
    public struct CurationListPHP
    {
        public string id;               // curation list index
        public string status;           // 상태, true & false
        public string title;            // 큐레이션 이름
        public string background_img;   // 배경 이륾
        public string mainoption;       // 카테고리
        public string order_index;      // 인덱싱
        public string createtime;       // 작성날짜
    }

    public CurationListPHP curationListPHP;

    public GameObject mainPanel;                                     // 메인패널 instance
    public GameObject curationPanel;                                // 큐레이션 패널 instance
    public LoadingImgCtrl loadingImgCtrl;                   // loadingImg 컨트롤을 위한 class instance
    public AlertMessageCtrl alertMessageCtrl;              // 경고 메시지 컨트롤을 위한 class instance
    public SoundCtrl soundCtrl;                                         // 사운드 기능을 위한 class instance
    public AddItemContentsList addItemContentsList;    // addItem을 위한 class instance
    public VRCursorManager vrCursorManager;                   // vrCursorManager instance
    public CurrentPanelDistinguisher currentPanelDistinguisher;  // 현재 패널을 구분하기 위한 class instance
    public FadeInOut fadeInOut;                                            // 페이드인아웃 컨트롤을 위한 class instance

    #region BROADCASTING
    public WWWHelper helper;
    #endregion

    public bool invokeCheck;

    bool firstAddedItem = true;                                             // contents list에 처음 추가된 아이템인지 알려주는 flag
    #endregion

    /// <summary>
    /// 큐레이션 리스트를 가져오기 
    /// </summary>
    public void GetCurationList()
    {
        helper = WWWHelper.Instance;
        // The loading image started here is stopped when the response arrives, including on error.
        loadingImgCtrl.RotateLoadingImg();

        InvokeRepeating("SimultaneousUse_curationList", 0F, 0.01F);                                         // WWWHelper instance를 동시에 사용하지 않기위해 delay를 준다.
    }

    /// <summary>
    /// Polls every 0.01 s until the shared helper is free, then claims it and stops polling, so one
    /// request is sent per GetCurationList call.
    /// </summary>
    void SimultaneousUse_curationList()                                  // WWWHelper instance를 동시에 사용하지 않기위해 delay를 준다.
    {
        if (!(helper.isUsingHelper))
        {
            UseWWWServer_curationList();

            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_curationList");
        }
    }

    /// <summary>
    /// wwwHelper를 통해 서버로부터 json 정보 가져옴
    /// </summary>
    void UseWWWServer_curationList()
    {
        string url = "http://contents-host.example/vrworld/curation_list.php";                                             // 큐레이션 리스트를 가져오는 url

        helper.OnHttpRequest += OnHttpRequest_curationList;                                                     // 응답을 받을 함수 등록

        helper.get(100, url);

    }

    /// <summary>
    /// php파일을 읽어오는 중 error가 나면 에러 출력
    /// www.text에 반환값이 string형태로 저장됨..
    /// 작동구조인 즉슨 url의 받아와야하는 json 파일이 url에 맞추어 formatting된 string 형태로 반환된다
    /// </summary>
    /// <param name="id"></param>
    /// <param name="www"></param>
    void OnHttpRequest_curationList(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);
        json_curation = JsonMapper.ToObject(www.text);
        // Example: 4 rows give 5 items. Item 0 is the "전체보기" entry and items 1 to 4 show rows 0 to
        // 3, which is why AddItem reads json_curation[itemNum - 1]. An empty array still gives the
        // single "전체보기" item.
        jsonCount_curation = json_curation.Count + 1;   // 전체보기를 위해 +1 해줌

        // The helper is released before the list is rebuilt, so another list waiting in its
        // polling loop can send its request.
        helper.isUsingHelper = false;                                                                                       // helper instance를 사용왼료하였음 false로 바꾼다.
        loadingImgCtrl.CancelRotating();
        InitializeCurationList();
    }

    /// <summary>
    /// 하위 item들을 초기화 시킨다.
    /// </summary>
    public void InitializeCurationList()
    {
        DestroyItem();                                                              // 하위컨텐츠 항목들 삭제

        Debug.Log("curation list has been initialized.");

        Invoke("AddItemFunction", 0.5F);
    }

    /// <summary>
    /// 하위 컨텐츠 항목을 전부 삭제한다.
    /// </summary>
    void DestroyItem()
    {
        if (itemObjectBundle_prv != null)           // 삭제할 object가 있을때만 삭제한다.
        {
            #region 초기화
            firstAddedItem = true;
            Destroy(itemObjectBundle_prv);
            itemNum = 0;
            // posY restarts at 0 so the next first item is placed at the top.
            posY = 0;
            scrollPanel.sizeDelta = Vector2.zero;
            #endregion
        }

    }

    /// <summary>
    /// 맨 처음 컨텐츠 List를 category에 맞추어 가져온 후 아이템 object를 긁어모으고 하위 item들을 추가하는 함수
    /// </summary>
    private void AddItemFunction()
    {
        // Same paging as the provider list, with the "전체보기" entry counted. With 4 rows (5 items),
        // one call adds all 5 and leaves invokeCheck false.
        if (itemNum > jsonCount_curation - 10)                                     // 남은 항목이 10개보다 적으면 남은 만큼만 추가
        {
            int resultNum = jsonCount_curation - itemNum;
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
        if (other.gameObject.CompareTag("MoreItem") && invokeCheck)      // trigger된 Object의 태그가 MoreItem인 경우만
        {
            // invokeCheck is cleared at once so repeated trigger entries during the delay do not
            // queue extra pages.
            Invoke("AddItemFunction", 0.5F);
            invokeCheck = false;
        }
    }

    /// <summary>
    /// item을 가리키는 instance를 이용해 아이템을 생성한 뒤 panel에 추가시키고, item panel의 posY값을 조절해 item을 다음 item위치
    /// 에 배치하도록 해준다.
    /// </summary>
    private void AddItem()
    {
        if (firstAddedItem)      // 처음 추가된 item이면 ItemBundle을 먼저 추가시킨다. ItemBundle에 Item이 여러 개 추가된다.
        {
            #region ITEMBUNDLE 생성
            itemObjectBundle_prv = Instantiate(itemObjectBundle) as GameObject;                     // ItemBundle Prefab을 동적으로 생성한 다음 instance에 대입
            itemObjectBundle_prv.transform.SetParent(transform);                                         // 생성된 ItemBundle을 ContentsScrollPanel의 하위에 위치시킨다.

            itemObjectBundle_prv.GetComponent<Transform>().localScale = Vector3.one;                                                       // panel의 size를 1배수한다.
            itemObjectBundle_prv.transform.localPosition = new Vector3(0, 0, 0);                                                  // panel의 position을 초기화한다.(원래 스케일로 옮긴다 고로 0으로 초겉밧을 준다.)

            itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;  // 생성된 panel의 회전각(Euler상에서의 angle)을 일정 하게 바꿔줌.

            (scrollPanel as RectTransform).localPosition = Vector3.zero;
            #endregion

            firstAddedItem = false;
        }

        #region ItemBundle 생성 다음 Item생성
        itemObject_prv = Instantiate(itemObject) as GameObject;         // item Prefab을 동적으로 생성한 다음 instance에 대입
        itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);    // 생성된 itemObject을 itemObjectBundle_prv의 하위로 위치시킨다.
        
        itemObjectRect = itemObject_prv.GetComponent<RectTransform>();    // itemObject prefab의  RectTransform을 instance에 대입
        itemObjectRect.localPosition = new Vector3(0, -posY, 0);     // item Panel의 position을 인자posY에 맞추어 배치한다
        itemObjectRect.GetComponent<RectTransform>().localScale = Vector3.one;                         //panel의 size를 1배수한다ㅣ.
        itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;  // 생성된 panel의 회전각(Euler상에서의 angle)을 일정 하게 바꿔줌.
        
        #region ADD REFERENCE
        // Item 0 is the "전체보기" entry. Only its title is set, to an empty string, and no
        // curationListPHP field is read from the response for it.
        if (itemNum.Equals(0))    // 첫 번째 항목은 전체보기
        {
            CurationListItemDetails curationListItemDetails = itemObject_prv.GetComponent<CurationListItemDetails>();
            curationListItemDetails.mainPanel = mainPanel;
            curationListItemDetails.curationPanel = curationPanel;
            curationListItemDetails.curationListPHP.title = string.Empty;
            curationListItemDetails.addItemContentsList = addItemContentsList;
            curationListItemDetails.vrCursorManager = vrCursorManager;
            curationListItemDetails.currentPanelDistinguisher = currentPanelDistinguisher;
            curationListItemDetails.fadeInOut = fadeInOut;
            curationListItemDetails.soundCtrl = soundCtrl;

            VR_CurationListItemDetails vr_curationListItemDetails = itemObject_prv.GetComponent<VR_CurationListItemDetails>();
            vr_curationListItemDetails.vrCursorManager = vrCursorManager;

            itemObject_prv.transform.FindChild("CurationListText").GetComponent<Text>().text = LanguageSet("전체보기");
        }
        else
        {
            CurationListItemDetails curationListItemDetails = itemObject_prv.GetComponent<CurationListItemDetails>();
            curationListItemDetails.mainPanel = mainPanel;
            curationListItemDetails.curationPanel = curationPanel;
            curationListItemDetails.curationListPHP.id = json_curation[itemNum-1]["id"].ToString();
            curationListItemDetails.curationListPHP.status = json_curation[itemNum-1]["status"].ToString();

            string _title = string.Empty;
            switch (Application.systemLanguage)                 // 기기 언어에 맞는 타이틀 선택
            {
                case SystemLanguage.Korean:
                    _title = json_curation[itemNum - 1]["title"].ToString();
                    break;
                case SystemLanguage.English:
                    _title = json_curation[itemNum - 1]["title_en"].ToString();
                    break;
                default:
                    _title = json_curation[itemNum - 1]["title_en"].ToString();
                    break;
            }

            // The stored title is always the "title" field. Only the displayed text uses the
            // language-selected _title.
            curationListItemDetails.curationListPHP.title = json_curation[itemNum-1]["title"].ToString();
            curationListItemDetails.curationListPHP.background_img = json_curation[itemNum-1]["background_img"].ToString();
            curationListItemDetails.curationListPHP.mainoption = json_curation[itemNum-1]["mainoption"].ToString();
            curationListItemDetails.curationListPHP.order_index = json_curation[itemNum-1]["order_index"].ToString();
            curationListItemDetails.curationListPHP.createtime = json_curation[itemNum-1]["createtime"].ToString();
            curationListItemDetails.addItemContentsList = addItemContentsList;
            curationListItemDetails.vrCursorManager = vrCursorManager;
            curationListItemDetails.currentPanelDistinguisher = currentPanelDistinguisher;
            curationListItemDetails.fadeInOut = fadeInOut;
            curationListItemDetails.soundCtrl = soundCtrl;

            VR_CurationListItemDetails vr_curationListItemDetails = itemObject_prv.GetComponent<VR_CurationListItemDetails>();
            vr_curationListItemDetails.vrCursorManager = vrCursorManager;

            itemObject_prv.transform.FindChild("CurationListText").GetComponent<Text>().text = _title;
        }
        #endregion

        // Items stack downward: each item is placed at y = -posY, then posY grows by the item
        // height plus padd_y. Example: with height 100 and padd_y 10, items sit at 0, -110 and
        // -220.
        posY = posY + itemObjectRect.rect.height + padd_y;                    // item의 높이를 가지고옴                                      

        itemNum++;                                                                                                        // item의 갯수 증가

        itemObject_prv.name = "CurationListItem" + itemNum.ToString();
        // While more items remain, the panel is padd_y taller than the stack. After the last item
        // the trailing gap is removed instead. With the three items above, posY is 330 and the
        // final height is 320.
        if (itemNum < jsonCount_curation)                                                          // item의 갯수가 contents List 갯수에 도달하지 못했을 때
        {
            scrollPanel.sizeDelta = new Vector2(scrollPanel.rect.width, posY + padd_y);
        }
        else       // item 갯수가 전부 추가되었을 때
        {
            scrollPanel.sizeDelta = new Vector2(scrollPanel.rect.width, posY - padd_y);
        }

        #region 컬리더 사이즈 컨텐츠에 맞추어 늘림
        // The collider is centered at the panel's lower edge, so the end-of-list trigger moves
        // down as items are added.
        scrollPanel.GetComponent<BoxCollider>().center = new Vector3(0, -scrollPanel.GetComponent<RectTransform>().rect.height, 0);
        #endregion

        #endregion
    }

    /// <summary>
    /// Only "전체보기" has translations. For Korean the text is returned as given. In English,
    /// ChineseSimplified and every other language, any other text yields an empty string.
    /// </summary>
    private string LanguageSet(string _text)
    {
        string retStr = string.Empty;
        switch (Application.systemLanguage)                 // 폰에 탑재된 언어가 무엇인지 체크(만약 우리나라 언어이면, 우리나라)
        {
            case SystemLanguage.Korean:
                retStr = _text;
                break;
            case SystemLanguage.English:
                if (_text.Equals("전체보기"))
                    retStr = "All";
                break;
            case SystemLanguage.ChineseSimplified:
                if (_text.Equals("전체보기"))
                    retStr = "所有";
                break;
            default:
                if (_text.Equals("전체보기"))
                    retStr = "All";
                break;
        }

        return retStr;
    }
}
