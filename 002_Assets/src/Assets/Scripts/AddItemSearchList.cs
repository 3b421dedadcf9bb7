/*
 * Runs a content search and fills a two-row strip with result items. GetSearchList captures the
 * search text and option, then polls every 0.01 s until the shared WWWHelper is free, claims it
 * and posts the query. The response handler keeps only entries whose status is "true" or
 * "encoding" and reports their count to SearchManager. When that count is not zero, it clears the
 * old strip and adds the first batch half a second later. Later batches of up to ten are added on
 * contact with a "MoreItem" trigger. Each item receives the panel and manager references its
 * ContentsDetails is given.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;

// 검색 패널의 결과 목록: 검색어(일반 검색) 또는 콘텐츠 코드(코드 검색)로 contents_list.php를 불러 콘텐츠 아이템을 만든다.
// 찾은 개수는 SearchManager.GetSearchResultNum으로 알린다. 아이템 배치는 AddItemContentsProvider와 같다 (2줄, 10개씩).
public class AddItemSearchList : MonoBehaviour
{
    public GameObject itemObject;                                   // Item Prefab
    public GameObject itemObjectBundle;                             // ItemBundle Prefab
    /// <summary>
    /// itemObjectBundle_prv is the container of the current result set. Destroying it removes every
    /// item at once, and a null value tells DestroyItem there is nothing to clear.
    /// </summary>
    GameObject itemObject_prv;
    GameObject itemObjectBundle_prv;
    RectTransform itemObjectRect;
    public RectTransform scrollPanel;

    /// <summary>
    /// posX and posY form the layout cursor. posX is the left edge of the current column, in units
    /// before scaling, and posY changes sign to pick the row. restNum holds the width of a
    /// half-filled column, and itemNum counts the items placed so far, which is also the next index
    /// into the filtered results.
    /// </summary>
    public float posX;
    public float posY;
    public float restNum;
    public float padd_x;
    public int itemNum;
    /// <summary>
    /// Scale from an 868-unit reference height to the real panel height, so a 434-high panel gives
    /// 0.5.
    /// </summary>
    float ratio;

    JsonData json_searchContents;
    JsonData json_trueSearchContents;                               // status가 true 또는 encoding인 것만
    /// <summary>
    /// Number of filtered entries; AddItemFunction and AddItem compare itemNum against it.
    /// </summary>
    int jsonCount_trueSearchContents;
    string searchWord;
    int searchOption;                                               // 0: 일반 검색, 1: 코드 검색

    public SearchManager searchManager;
    public LoadingImgCtrl loadingImgCtrl;
    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject searchPanel;
    public GameObject contentsDetailPanel;
    public GameObject _contentsDetailPanel;
    public GameObject contentsProviderPanel;
    public GameObject addReview_Button;
    public ContentsDetailManager contentsDetailManager;
    public VRCursorManager vrCursorManager;
    public ModeChange modeChange;
    public HomeManager homeManager;
    public VR_ContentsDetailManager vr_contentsDetailManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AddReviewManager addReviewManager;
    public PaymentCtrl paymentCtrl;
    public SoundCtrl soundCtrl;
    public AlertMessageCtrl alertMessageCtrl;

    public ContentsDetails.ContentsDetailPanelObj contentsDetailPanelObj;
    public ContentsDetails.ContentsProviderPanelObj contentsProviderPanelObj;

    public WWWHelper helper;
    public string contents_runlang;
    /// <summary>
    /// Set after a full batch of ten so that the next MoreItem contact loads another batch. It is
    /// cleared when that contact fires, so one contact schedules only one batch.
    /// </summary>
    public bool invokeCheck;
    /// <summary>
    /// True until the first item of a result set creates the bundle; DestroyItem sets it back.
    /// </summary>
    bool firstAddedItem = true;

    void Start()
    {
        // Language code sent with the query; any language other than Korean, Chinese or Japanese
        // falls back to "us".
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                contents_runlang = "kr";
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

        ratio = GetComponent<RectTransform>().rect.height / 868f;
    }

    public void GetSearchList(int _searchOption)
    {
        // Without a connection, it stores the offline flag, shows a three-second alert and starts
        // no request.
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string alertMessage = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                alertMessage = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                alertMessage = "无网络连接。\n网络连接需要进行检查。";
            else
                alertMessage = "No network connected.\nNetwork connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(alertMessage, 3f, 0.01f);
            return;
        }

        searchOption = _searchOption;
        // The search text is read from the input field at call time, so later edits do not affect
        // this request.
        searchWord = searchManager.solidCircle.GetComponent<InputField>().text;

        helper = WWWHelper.Instance;
        loadingImgCtrl.RotateLoadingImg();
        // The helper serves one request at a time, so the post waits in SimultaneousUse_search
        // until isUsingHelper is false.
        InvokeRepeating("SimultaneousUse_search", 0f, 0.01f);
    }

    void SimultaneousUse_search()
    {
        // The poll stops as soon as it posts, so each GetSearchList call posts at most once.
        if (!helper.isUsingHelper)
        {
            UseWWWServer_search();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_search");
        }
    }

    void UseWWWServer_search()
    {
        string url = "https://www.contents-host.example/vrworld/contents_list.php";
        Dictionary<string, string> param = new Dictionary<string, string>();
        // option is always 1 and os is always android. member_id is the stored id, or empty if
        // none was saved.
        param.Add("option", "1");
        param.Add("member_id", Load.LoadString("member_id"));
        param.Add("search", searchWord);
        param.Add("search_option", searchOption.ToString());
        param.Add("os", "android");
        param.Add("lang", contents_runlang);

        helper.OnHttpRequest += OnHttpRequest_search;
        // The handler is added to the helper's event before the post with request id 100.
        helper.post(100, url, param);
    }

    void OnHttpRequest_search(int id, WWW www)
    {
        // On a transport error the spinner stops and the items already shown stay as they are.
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);
        json_searchContents = JsonMapper.ToObject(www.text);

        // Filter example: five entries with statuses true, false, encoding, true and deleted leave
        // three, at indexes 0 to 2.
        json_trueSearchContents = new JsonData();
        int trueCount = 0;
        for (int i = 0; i < json_searchContents.Count; i++)
        {
            string status = json_searchContents[i]["status"].ToString();
            if (status.Equals("true") || status.Equals("encoding"))
            {
                json_trueSearchContents.Add(json_searchContents[i]);
                trueCount++;
            }
        }
        jsonCount_trueSearchContents = trueCount;
        // Releases the helper for other callers before the results are laid out.
        helper.isUsingHelper = false;
        loadingImgCtrl.CancelRotating();

        searchManager.GetSearchResultNum(jsonCount_trueSearchContents);
        // A zero count is still reported, but the previous items are not cleared in that case.
        if (!jsonCount_trueSearchContents.Equals(0))
        {
            DestroyItem();
            Invoke("AddItemFunction", 0.5f);
        }
    }

    public void DestroyItem()
    {
        // Acts only when a bundle exists. It resets the layout cursor and collapses the scroll
        // area, so the next AddItem starts a new bundle at the left.
        if (itemObjectBundle_prv != null)
        {
            firstAddedItem = true;
            Destroy(itemObjectBundle_prv);
            itemNum = 0;
            posX = 0;
            scrollPanel.sizeDelta = Vector2.zero;
        }
    }

    void AddItemFunction()
    {
        // With 23 results, itemNum 0 and then 10 each take a full batch, because 0 > 13 and 10 >
        // 13 are false. At itemNum 20, 20 > 13 adds the last three and leaves invokeCheck false,
        // so no further batch loads.
        if (itemNum > jsonCount_trueSearchContents - 10)                   // 남은 콘텐츠가 10개보다 적으면 남은 만큼만 추가
        {
            int resultNum = jsonCount_trueSearchContents - itemNum;
            for (int i = 0; i < resultNum; i++)
                AddItem();
        }
        else
        {
            for (int i = 0; i < 10; i++)
                AddItem();
            invokeCheck = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // A MoreItem contact loads more only after a full batch.
        if (other.gameObject.CompareTag("MoreItem") && invokeCheck)
        {
            Invoke("AddItemFunction", 0.5f);
            invokeCheck = false;
        }
    }

    /// <summary>
    /// Reads the entry at index itemNum, so every call in AddItem must come before itemNum is
    /// incremented near its end.
    /// </summary>
    string Field(string _key)
    {
        return json_trueSearchContents[itemNum][_key].ToString();
    }

    void AddItem()
    {
        // The first item of a set creates the bundle, resets the scroll position, starts the first
        // column at padd_x and puts the first row a quarter of the panel height up.
        if (firstAddedItem)
        {
            itemObjectBundle_prv = Instantiate(itemObjectBundle) as GameObject;
            itemObjectBundle_prv.transform.SetParent(transform);
            itemObjectBundle_prv.transform.localScale = Vector3.one;
            itemObjectBundle_prv.transform.localPosition = Vector3.zero;
            itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;
            scrollPanel.localPosition = Vector3.zero;

            firstAddedItem = false;
            posX = padd_x;
            posY = GetComponent<RectTransform>().rect.height / 4;
        }

        itemObject_prv = Instantiate(itemObject) as GameObject;
        itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);
        itemObjectRect = itemObject_prv.GetComponent<RectTransform>();
        // posX is multiplied by ratio, but posY is not, because posY is already taken from the
        // real panel height.
        itemObjectRect.localPosition = new Vector3(posX * ratio, posY, 0);
        itemObjectRect.localScale = new Vector3(ratio, ratio, 1);
        itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

        Transform contentsItem = itemObject_prv.transform.FindChild("ContentsItem");
        ContentsDetails cd = contentsItem.GetComponent<ContentsDetails>();
        cd.mainPanel = mainPanel;
        cd.searchPanel = searchPanel;
        cd.contentsDetailPanel = contentsDetailPanel;
        cd._contentsDetailPanel = _contentsDetailPanel;
        cd.contentsProviderPanel = contentsProviderPanel;
        cd.addReview_Button = addReview_Button;
        cd.fadeInOut = fadeInOut;
        cd.homeManager = homeManager;
        cd.contentsDetailManager = contentsDetailManager;
        cd.modeChange = modeChange;
        cd.loadingImgCtrl = loadingImgCtrl;
        cd.vr_contentsDetailManager = vr_contentsDetailManager;
        cd.currentPanelDistinguisher = currentPanelDistinguisher;
        cd.addReviewManager = addReviewManager;
        cd.paymentCtrl = paymentCtrl;
        cd.soundCtrl = soundCtrl;
        cd.alertMessageCtrl = alertMessageCtrl;
        cd.contentsDetailPanelObj = contentsDetailPanelObj;
        cd.contentsProviderPanelObj = contentsProviderPanelObj;

        // Both gaze-driven parts of the item get the cursor manager.
        contentsItem.FindChild("Thumbnail").GetComponent<VR_ContentsDetails>().vrCursorManager = vrCursorManager;
        Transform providerProfile = contentsItem.FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile");
        providerProfile.GetComponent<VR_ContentsDetails>().vrCursorManager = vrCursorManager;

        // Korean shows the Korean label; every other language shows "Views ".
        string strView = Application.systemLanguage.Equals(SystemLanguage.Korean) ? "조회수 " : "Views ";
        Transform background = contentsItem.FindChild("BackGround");
        background.FindChild("ContentsTitle").GetComponent<Text>().text = Field("title");
        background.FindChild("ContentsProvider").GetComponent<Text>().text = Field("worldname");
        background.FindChild("Views").GetComponent<Text>().text = strView + InsertCommaForViews(Field("hit"));

        // The Uploading marker stays only on entries that are still encoding.
        if (!Field("status").Equals("encoding"))
            Destroy(contentsItem.FindChild("Uploading").gameObject);

        // The thumbnail and icon download in parallel after the item is placed, and each texture
        // is also stored on ContentsDetails.
        StartCoroutine(GetThumb(Field("thumb"), contentsItem, cd));
        StartCoroutine(GetIcon(Field("icon"), providerProfile, cd));

        // Stores each field of the current entry on the item's ContentsDetails.
        cd.contentsListPHP.id = Field("id");
        cd.contentsListPHP.status = Field("status");
        cd.contentsListPHP.category = Field("category");
        cd.contentsListPHP.thumb = Field("thumb");
        cd.contentsListPHP.title = Field("title");
        cd.contentsListPHP.world_id = Field("world_id");
        cd.contentsListPHP.hit = Field("hit");
        cd.contentsListPHP.down = Field("down");
        cd.contentsListPHP.detail = Field("detail");
        cd.contentsListPHP.cost = Field("cost");
        cd.contentsListPHP.movieurl = Field("movieurl");
        cd.contentsListPHP.movie3d = Field("movie3d");
        cd.contentsListPHP.screenshot = Field("screenshot");
        cd.contentsListPHP.createTime = Field("createtime");
        cd.contentsListPHP.icon = Field("icon");
        cd.contentsListPHP.admin = Field("admin");
        cd.contentsListPHP.background = Field("background");
        cd.contentsListPHP.worldName = Field("worldname");
        cd.contentsListPHP.contents_version = Field("contents_version");
        cd.contentsListPHP.contents_password = Field("contents_password");

        // Flipping posY alternates rows: the first item sits at +h/4, the second at -h/4, and the
        // third at +h/4 again in the next column.
        posY = -posY;                                                   // 2줄로 배치
        itemNum++;
        itemObject_prv.name = "Content" + itemNum.ToString();

        // After an even item the column is full, so posX moves one item width plus padding to the
        // right. After an odd item, restNum keeps that width so the scroll size still covers the
        // half-filled column.
        if ((itemNum % 2).Equals(0))
        {
            posX += itemObjectRect.rect.width + padd_x;
            restNum = 0;
        }
        else
        {
            restNum = itemObjectRect.rect.width;
        }

        // While items remain, the width covers the current column plus double padding. At the end
        // it stops at posX for an even count, or after the lone last item for an odd count.
        // Example with padd_x 20, item width 200 and ratio 1: after the 3rd of 5 items, posX is
        // 240 and restNum is 200, which gives 480.
        if (itemNum < jsonCount_trueSearchContents)
            scrollPanel.sizeDelta = new Vector2((posX + restNum + padd_x * 2) * ratio, 0);
        else if ((jsonCount_trueSearchContents % 2).Equals(0))
            scrollPanel.sizeDelta = new Vector2(posX * ratio, 0);
        else
            scrollPanel.sizeDelta = new Vector2((posX + restNum + padd_x) * ratio, 0);
        float centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
        // Moves the box collider's centre to the current column edge and keeps its y offset.
        scrollPanel.GetComponent<BoxCollider>().center = new Vector3(posX * ratio, centerY, 0);
    }

    // 조회수에 3자리마다 콤마
    string InsertCommaForViews(string _views)
    {
        // Inserts commas from the right in steps of three. "1234567" gets a comma at 4 and then at
        // 1, which gives "1,234,567"; three characters or fewer pass unchanged.
        for (int i = _views.Length - 3; i > 0; i -= 3)
            _views = _views.Insert(i, ",");
        return _views;
    }

    IEnumerator GetThumb(string _url, Transform _contentsItem, ContentsDetails _contentsDetails)
    {
        WWW thumb = new WWW(_url);
        yield return thumb;

        // Runs after the download finishes; the same texture goes to the item's Thumbnail and to
        // ContentsDetails.
        _contentsItem.FindChild("Thumbnail").GetComponent<RawImage>().texture = thumb.texture;
        _contentsDetails.thumbnailImg = thumb.texture;
    }

    IEnumerator GetIcon(string _url, Transform _providerProfile, ContentsDetails _contentsDetails)
    {
        WWW icon = new WWW(_url);
        yield return icon;

        _providerProfile.GetComponent<RawImage>().texture = icon.texture;
        _contentsDetails.providerProfileImg = icon.texture;
    }
}
