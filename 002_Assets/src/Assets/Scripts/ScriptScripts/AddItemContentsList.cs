/*
 * Loads curation and content lists from a web server and lays them out as a horizontally scrolling
 * grid of two rows, with curation tiles first and content tiles after them. Start calls
 * GetCurationList, which polls until the shared WWWHelper is free. The curation response then
 * chains into the contents request, and that response chains into InitializeContentsList, which
 * builds the first batch of tiles through AddItemFunction and AddItem. Later batches load when a
 * collider tagged "MoreItem" enters this object's trigger. The "my contents" tab (tab 1) follows a
 * similar chain, which intersects a payment log with the last unfiltered content list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Needs a RectTransform on its own object, because its height sets both the tile scale and the row
/// offsets. It also needs a BoxCollider on scrollPanel, whose center is moved as columns are added.
/// </summary>
public class AddItemContentsList : MonoBehaviour
{
    /// <summary>
    /// Holds references to the single shared contents detail panel. AddItem copies every field into
    /// each created ContentsDetails, so all tiles fill the same panel instead of owning one each.
    /// </summary>
    [System.Serializable]
    public struct ContentsDetailPanelObj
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

    /// <summary>
    /// Holds references to the shared provider panel. AddItem copies these into every
    /// ContentsDetails in the same way as the detail panel.
    /// </summary>
    [System.Serializable]
    public struct ContentsProviderPanelObj
    {
        public RawImage background;
        public RawImage providerProfile;
        public Text providerName;
        public Text providerDetailInfo;

        public AddItemContentsProvider addItemContentsProvider;
    }

    /// <summary>
    /// Prefab for one content tile. AddItem instantiates it once per content entry and parents it
    /// under the current bundle.
    /// </summary>
    public GameObject itemObject;
    /// <summary>
    /// Prefab for one curation tile, including the fixed first tile built when curationNum is 0.
    /// </summary>
    public GameObject curationObject;
    /// <summary>
    /// Prefab created once per list build as the parent of every tile. Destroying it in DestroyItem
    /// removes the whole list in one call.
    /// </summary>
    public GameObject itemObjectBundle;
    /// <summary>
    /// Most recently instantiated copies. itemObjectBundle_prv also serves as the "a list exists"
    /// test in DestroyItem.
    /// </summary>
    private GameObject itemObject_prv;
    private GameObject curationObject_prv;
    private GameObject itemObjectBundle_prv;
    private RectTransform itemObjectRect;
    private RectTransform curationObjectRect;

    /// <summary>
    /// Its sizeDelta width grows with each column so the content can scroll. Its BoxCollider center
    /// follows the current column.
    /// </summary>
    public RectTransform scrollPanel;

    //layout position and padding values
    public float posX;
    /// <summary>
    /// Y of the next tile, set to plus a quarter of this panel's height and negated after every
    /// tile. Tiles therefore alternate between a top row and a bottom row.
    /// </summary>
    public float posY;
    /// <summary>
    /// Width of a half-filled column (top tile only), or 0 when the last column is full. It is
    /// added to the scroll width so a lone top tile still fits.
    /// </summary>
    public float restNum;
    /// <summary>
    /// Gap between columns in unscaled units. It is also the left margin, because posX starts at
    /// this value.
    /// </summary>
    public float padd_x;
    public float padd_y; //not useful
    /// <summary>
    /// Count of content tiles added so far, and also the index of the next entry in the active
    /// list. DestroyItem resets it to 0.
    /// </summary>
    public int itemNum;

    /// <summary>
    /// Scale factor of this panel's height against 887 units. For example, a height of 443.5 gives
    /// 0.5, which halves every tile and every column offset.
    /// </summary>
    private float ratio;

    //contents converter
    public string option = "1";
    /// <summary>
    /// Count of curation tiles placed so far. Tile k (k ≥ 1) reads json_curationOnMain[k - 1],
    /// while tile 0 is the fixed category tile.
    /// </summary>
    private int curationNum;//curation number
    [HideInInspector]
    public int curationCount;
    /// <summary>
    /// Chooses the data source for AddItem: json_trueContents for 0, json_trueMyContents for 1.
    /// Only tab 0 places curation tiles.
    /// </summary>
    public int tab;//0:contents / 1;mycontents

    /// <summary>
    /// While true, the next AddItem creates a fresh bundle and resets posX and posY. DestroyItem
    /// sets it back to true.
    /// </summary>
    private bool firstAddedItem = true;

    private JsonData json_contents;
    private int jsonCount_contents;
    /// <summary>
    /// Sent as the "curation" form field. An empty string requests the unfiltered list, and only
    /// that case updates dataContainer and json_trueContents_static.
    /// </summary>
    public string curation;

    private JsonData json_myContents;
    private int jsonCount_myContents;

    /// <summary>
    /// Entries of the latest contents response whose status is "true" or "encoding". This is the
    /// source for tab 0.
    /// </summary>
    private JsonData json_trueContents;
    private int jsonCount_trueContents;

    /// <summary>
    /// Same filter as json_trueContents, but rebuilt only for unfiltered requests. A
    /// curation-filtered load therefore leaves it holding the full list that the my-contents tab
    /// matches against.
    /// </summary>
    private JsonData json_trueContents_static;
    private int jsonCount_trueContents_static;

    /// <summary>
    /// Entries of json_trueContents_static whose id equals a contents_id in the payment log. This
    /// is the source for tab 1.
    /// </summary>
    private JsonData json_trueMyContents;
    private int jsonCount_trueMyContents;

    private JsonData json_curation;
    private int jsonCount_curation;

    /// <summary>
    /// Subset of json_curation whose mainoption is "1". These become curation tiles 1..n.
    /// </summary>
    private JsonData json_curationOnMain;
    private int jsonCount_curationOnMain;

    public LoadingImgCtrl loadingImgCtrl;

    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject curationPanel;
    public GameObject searchPanel;
    public GameObject contentsDetailPanel;
    public GameObject _contentsDetailPanel;
    public GameObject contentsProviderPanel;
    public GameObject addReview_Button;

    public HomeManager homeManager;
    public ContentsDetailManager contentsDetailManager;
    public VRCursorManager vrCursorManager;
    public ModeChange modeChange;
    public VR_ContentsDetailManager vr_contentsDetailManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public DataContainer dataContainer;
    public AddReviewManager addReviewManager;
    public AlertMessageCtrl alertMessageCtrl;
    public PaymentCtrl paymentCtrl;
    public SoundCtrl soundCtrl;

    public AddItemCurationList addItemCurationList;

    public ContentsDetailPanelObj contentsDetailPanelObj;
    public ContentsProviderPanelObj contentsProviderPanelObj;

    public WWWHelper helper;

    /// <summary>
    /// Two-letter language code sent as the "lang" form field. Start derives it from the system
    /// language.
    /// </summary>
    public string contents_runlang;

    /// <summary>
    /// Set after a full batch has been added. OnTriggerEnter loads another batch only while it is
    /// true and clears it first, so one trigger entry produces at most one batch. The remainder
    /// branch never sets it, so loading stops after the last items.
    /// </summary>
    public bool invokeCheck = false;

    /// <summary>
    /// True until the first tab-0 batch is built, which lets that batch use 9 items instead of 10
    /// when curationCount is odd. DestroyItem sets it back to true.
    /// </summary>
    private bool initialized = true;

    void Start()
    {
        // Korean, English, Chinese and Japanese map to their own code; every other language falls
        // back to "us".
        switch (Application.systemLanguage)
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

        option = "1";
        initialized = true;

        // Read once here. AddItem reads the height again for row offsets but uses this stored
        // ratio for scaling.
        ratio = GetComponent<RectTransform>().rect.height / 887f;
        // An empty curation asks for the unfiltered list, which also fills the static copy that
        // the my-contents tab needs.
        GetCurationList(option, string.Empty);
    }

    /// <summary>
    /// Reloads tab 0: removes existing tiles, starts the loading image, and begins polling for the
    /// helper. The curation list is always fetched again before contents.
    /// </summary>
    public void GetCurationList(string _op, string _curation)
    {
        option = _op;
        curation = _curation;

        DestroyItem();

        loadingImgCtrl.RotateLoadingImg();

        if (helper == null) {
            helper = WWWHelper.Instance;
        }

        // Polls every 0.01 s until the helper is free, because only one request goes through the
        // helper at a time.
        InvokeRepeating("SimultaneousUse_curationList", 0f, 0.01f);
    }

    void SimultaneousUse_curationList()
    {
        // isUsingHelper is a busy flag shared by every user of the helper. The response handler
        // clears it again.
        if (!helper.isUsingHelper) {
            UseWWWServer_curationList();
            helper.isUsingHelper = true;
            // Stops the polling so only one request is sent.
            CancelInvoke("SimultaneousUse_curationList");
        }
    }

    void UseWWWServer_curationList()
    {
        string url = "https://www.content-server.example/vrworld/curation_list.php";

        // Subscribes to the helper's event; the response arrives in OnHttpRequest_curationList. Id
        // 100 is passed with the request.
        helper.OnHttpRequest += OnHttpRequest_curationList;
        helper.get(100, url);
    }

    void OnHttpRequest_curationList(int id, WWW www)
    {
        // On error only the loading image stops, and no contents request follows.
        if (www.error != null) {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
        } else {
            Debug.Log(www.text);

            json_curation = JsonMapper.ToObject(www.text);
            jsonCount_curation = json_curation.Count;
            // Released before GetContentsList so the contents poll can take the helper.
            helper.isUsingHelper = false;

            //spec:20160415:curation Functions change
            //(only set the curation on main => in detail curation there's every curations which has mainoption=1 && status=true)
            if (json_curationOnMain != null)
            {
                // Clears the previous subset before replacing it, so a reload starts from an empty
                // subset.
                json_curationOnMain.Clear();
            }
            json_curationOnMain = new JsonData();

            int countNum = 0;
            // Keeps curations whose mainoption is exactly "1", in server order. For example, 5
            // curations with two flagged give a subset of 2.
            for (int i = 0; i < jsonCount_curation; i++)
            {
                if ((json_curation[i]["mainoption"]).ToString().Equals("1"))
                {
                    Debug.Log("json_curaton title: " + (json_curation[i]["title"]).ToString());
                    json_curationOnMain.Add(json_curation[i]);
                    countNum++;
                }
            }

            // A LitJson JsonData that never received Add is not yet an array, and reading Count on
            // it would throw. The counter decides whether Count is safe to read.
            if (!countNum.Equals(0))
            {
                jsonCount_curationOnMain = json_curationOnMain.Count;
            }
            else
            {
                jsonCount_curationOnMain = 0;
            }
            // The +1 reserves the fixed first "category" tile. Two flagged curations give 3
            // curation tiles.
            curationCount = jsonCount_curationOnMain + 1;

            // Continues with the same option and curation that GetCurationList stored.
            GetContentsList(option, curation);
        }
    }

    /// <summary>
    /// The request reads the option and curation fields, not the parameters.
    /// </summary>
    public void GetContentsList(string _op, string _curation)
    {
        // Offline: stores the flag, shows a 3-second alert and sends no request.
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);
            string alertText = string.Empty;
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    alertText = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
                    break;
                case SystemLanguage.English:
                    alertText = "No network connected.\nNetwork connection needs to be checked.";
                    break;
                case SystemLanguage.ChineseSimplified:
                    alertText = "无网络连接。\n网络连接需要进行检查。";
                    break;
                default:
                    alertText = "No network connected.\nNetwork connection needs to be checked.";
                    break;
            }
            alertMessageCtrl.ShowAlertMessage(alertText, 3f, 0.01f);
        }
        else
        {
            // Takes the helper instance again before polling, since SimultaneousUse_contents reads
            // it.
            helper = WWWHelper.Instance;

            Debug.Log("option: " + option);
            loadingImgCtrl.RotateLoadingImg();

            InvokeRepeating("SimultaneousUse_contents", 0f, 0.01f);
        }
    }

    void SimultaneousUse_contents()
    {
        if (!helper.isUsingHelper)
        {
            UseWWWServer_contents();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_contents");
        }
    }

    void UseWWWServer_contents()
    {
        // Posts option, member id, curation, a fixed "android" os value and the language code.
        string url = "https://www.content-server.example/vrworld/contents_list.php";

        Dictionary<string, string> formData = new Dictionary<string, string>();
        Debug.Log("option: " + option);
        formData.Add("option", option);
        // The member id comes from local storage through Load.LoadString.
        formData.Add("member_id", Load.LoadString("member_id"));
        formData.Add("curation", curation);
        formData.Add("os", "android");
        formData.Add("lang", contents_runlang);

        // The response is delivered to OnHttpRequest_contents; id 100 is passed with the request.
        helper.OnHttpRequest += OnHttpRequest_contents;
        helper.post(100, url, formData);
    }

    void OnHttpRequest_contents(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
        }
        else
        {
            Debug.Log(www.text);

            // Only the unfiltered list's raw text is kept in dataContainer for other components.
            if (curation.Equals(string.Empty))
            {
                dataContainer.contentsListStr = www.text;
            }
            json_contents = JsonMapper.ToObject(www.text);
            jsonCount_contents = json_contents.Count;
            Debug.Log("json count_contents: " + jsonCount_contents);

            // An empty unfiltered response shows a 4-second alert, frees the helper and builds
            // nothing. An empty curation-filtered response continues below and ends with curation
            // tiles only.
            if (jsonCount_contents.Equals(0) && curation.Equals(string.Empty))
            {
                string alertMessage = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        alertMessage = "현재 서비스 점검중입니다.";
                        break;
                    case SystemLanguage.English:
                        alertMessage = "VR World is under construction.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        alertMessage = "VR World 服务的检查";
                        break;
                    default:
                        alertMessage = "VR World is under construction.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(alertMessage, 4f, 0.01f);
                loadingImgCtrl.CancelRotating();
                helper.isUsingHelper = false;
            }
            else
            {
                // Clears the previous filtered list before replacing it.
                if (json_trueContents != null)
                {
                    json_trueContents.Clear();
                }

                json_trueContents = new JsonData();

                // The static copy is rebuilt only for the unfiltered list, so filtered loads keep
                // the full list for tab 1.
                if (curation.Equals(string.Empty))
                {
                    if (json_trueContents_static != null)
                    {
                        json_trueContents_static.Clear();
                    }
                    json_trueContents_static = new JsonData();
                }

                int trueCount = 0;
                for (int i = 0; i < jsonCount_contents; i++)
                {
                    // Status must equal "true" or "encoding"; every other value is dropped.
                    // "encoding" items later keep their Uploading badge.
                    if ((json_contents[i]["status"]).ToString().Equals("true") || (json_contents[i]["status"]).ToString().Equals("encoding"))
                    {
                        json_trueContents.Add(json_contents[i]);

                        if (curation.Equals(string.Empty))
                        {
                            json_trueContents_static.Add(json_contents[i]);
                        }

                        trueCount++;
                    }
                }

                // Avoids reading Count on a JsonData that never received Add.
                if (trueCount.Equals(0))
                {
                    jsonCount_trueContents = 0;
                    jsonCount_trueContents_static = 0;
                }
                else
                {
                    jsonCount_trueContents = json_trueContents.Count;

                    if (curation.Equals(string.Empty))
                    {
                        jsonCount_trueContents_static = json_trueContents_static.Count;
                    }
                }


                // Frees the helper before building, so later requests are not blocked by tile
                // creation.
                helper.isUsingHelper = false;
                // Builds tab 0 from json_trueContents.
                InitializeContentsList(0);
            }
        }
    }

    /// <summary>
    /// Relies on json_trueContents_static from an earlier unfiltered load, and on helper having
    /// been set by GetCurationList or GetContentsList.
    /// </summary>
    public void GetMyContentsList()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);
            string alertText = string.Empty;
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Korean:
                    alertText = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
                    break;
                case SystemLanguage.English:
                    alertText = "No network connected.\nNetwork connection needs to be checked.";
                    break;
                case SystemLanguage.ChineseSimplified:
                    alertText = "无网络连接。\n网络连接需要进行检查。";
                    break;
                default:
                    alertText = "No network connected.\nNetwork connection needs to be checked.";
                    break;
            }
            alertMessageCtrl.ShowAlertMessage(alertText, 3f, 0.01f);
        }
        else
        {
            loadingImgCtrl.RotateLoadingImg();
            // Polls every 0.01 s for the shared helper, like the other requests.
            InvokeRepeating("SimultaneousUse_myContents", 0f, 0.01f);
        }
    }

    void SimultaneousUse_myContents()
    {
        if (!helper.isUsingHelper)
        {
            UseWWWServer_myContents();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_myContents");
        }
    }

    void UseWWWServer_myContents()
    {
        // Posts only the member id; the response lists purchased content ids.
        string url = "https://www.content-server.example/vrworld/contents_payment_log.php";

        Dictionary<string, string> formData = new Dictionary<string, string>();
        formData.Add("member_id", Load.LoadString("member_id"));

        helper.OnHttpRequest += OnHttpRequest_myContents;
        helper.post(100, url, formData);
    }

    /// <summary>
    /// Matches the payment log against the static content list and shows tab 1, or an alert when
    /// nothing matches.
    /// </summary>
    void OnHttpRequest_myContents(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
        }
        else
        {
            Debug.Log(www.text);
            json_myContents = JsonMapper.ToObject(www.text);
            jsonCount_myContents = json_myContents.Count;

            if (json_trueMyContents != null)
            {
                json_trueMyContents.Clear();
            }

            json_trueMyContents = new JsonData();

            int jsonTrueMyCount = 0;
            // Compares every static entry with every log row by id, so the result follows the
            // order of the static list. For example, 30 contents and 4 log rows make 120
            // comparisons.
            for (int i = 0; i < jsonCount_trueContents_static; i++)
            {
                for (int j = 0; j < jsonCount_myContents; j++)
                {
                    Debug.Log(json_trueContents_static[i]["id"].ToString());
                    if ((json_trueContents_static[i]["id"].ToString()).Equals(json_myContents[j]["contents_id"].ToString()))
                    {
                        json_trueMyContents.Add(json_trueContents_static[i]);

                        jsonTrueMyCount++;
                    }
                }
            }

            // Avoids reading Count on a JsonData that never received Add.
            if (!jsonTrueMyCount.Equals(0))
            {
                jsonCount_trueMyContents = json_trueMyContents.Count;
            }
            else
            {
                jsonCount_trueMyContents = 0;
            }

            helper.isUsingHelper = false;

            // No matches: shows a 3-second alert and clears the current tiles, leaving the grid
            // empty.
            if (jsonCount_trueMyContents.Equals(0))
            {
                loadingImgCtrl.CancelRotating();

                string alertMessage = string.Empty;
                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                {
                    alertMessage = "보유한 컨텐츠가 없습니다.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                {
                    alertMessage = "You have no contents.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                {
                    alertMessage = "你有没有内容。";
                }
                else
                {
                    alertMessage = "You have no contents.";
                }
                alertMessageCtrl.ShowAlertMessage(alertMessage, 3f, 0.01f);

                DestroyItem();
            }
            else
            {
                // Clears tab-0 tiles first, so tab 1 starts a new bundle at the left edge.
                DestroyItem();
                InitializeContentsList(1);
            }
        }
    }

    /// <summary>
    /// Stores the tab, then builds the first batch after 0.5 s.
    /// </summary>
    public void InitializeContentsList(int _tab)
    {
        tab = _tab;
        Debug.Log("contents list has been initialized.");

        Invoke("AddItemFunction", 0.5f);
    }

    /// <summary>
    /// Resets layout state only when a bundle exists. curationCount and the JSON lists are left for
    /// the next response to replace.
    /// </summary>
    void DestroyItem()
    {
        if (itemObjectBundle_prv != null)
        {
            // The next AddItem will create a new bundle and reset posX and posY.
            firstAddedItem = true;

            DestroyObject(itemObjectBundle_prv);
            itemNum = 0;
            curationNum = 0;
            initialized = true;

            //initialize scroll panel value
            posX = 0;
            // Collapses the scroll area to zero until new tiles grow it again.
            scrollPanel.sizeDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// Adds one batch of tiles for the current tab: a full batch, or whatever remains when fewer
    /// than 10 entries are left. It stops the loading image at the end.
    /// </summary>
    void AddItemFunction()
    {
        // Count of the active filtered list; an unknown tab leaves it at 0.
        int _jsonCount = 0;
        if (tab.Equals(0))
        {
            _jsonCount = jsonCount_trueContents;
        }
        else if (tab.Equals(1))
        {
            _jsonCount = jsonCount_trueMyContents;
        }

        if (tab.Equals(0))
        {
            // A curation-filtered load that found no content shows only the curationCount curation
            // tiles.
            if (_jsonCount.Equals(0) && !curation.Equals(string.Empty))
            {
                for (int i = 0; i < curationCount; i++)
                {
                    AddItem();
                }
            }
            else if (itemNum > _jsonCount - 10) //when the number of remains are under 10, add rest of the items.
            {
                // Remainder branch, used when fewer than 10 entries remain. For example, 25
                // entries after two batches (itemNum 20): 20 > 15, so i = 5 and the last five are
                // added. On a short first load (itemNum 0) the extra condition keeps looping while
                // no content tile exists yet.
                for (int i = _jsonCount - itemNum, j = 0; j < i || (i > 0 && itemNum < 1); j++)
                {
                    // While no content tile exists, curation tiles are being placed, so the
                    // counter is reset and they do not count toward the remaining items.
                    if (itemNum < 1 && curationNum <= curationCount)
                    {
                        j = 0;
                    }

                    if (_jsonCount.Equals(0) && curationNum <= curationCount)
                    {
                        AddItem();
                    }
                    else if (!_jsonCount.Equals(0))
                    {
                        AddItem();
                    }
                }
            }
            else
            {
                //added 2016.04.12 containing curations
                int invokeNum = 0;
                // Only the first batch varies in size. With odd curationCount the last curation
                // fills only the top of a column, so the first content tile completes it and 9
                // tiles end the batch on a full column. For example, 3 curations give 1 + 8 items,
                // and 4 curations give 10.
                if (initialized)
                {
                    initialized = false;
                    if ((curationCount % 2).Equals(0))
                    {
                        invokeNum = 10;
                    }
                    else
                    {
                        invokeNum = 9;
                    }
                }
                else
                {
                    invokeNum = 10;
                }
                
                // Curation tiles are added inside this loop but do not use up the count, because
                // of the reset below.
                for(int i = 0; i < invokeNum; i ++)
                {
                    // Before the first content tile, i is reset to 0 on every pass, including the
                    // pass where curationNum equals curationCount. So i = 0 adds the first content
                    // tile and the batch still yields invokeNum content tiles.
                    if (itemNum < 1 && curationNum <= curationCount)
                    {
                        i = 0;
                    }

                    if (_jsonCount.Equals(0) && curationNum <= curationCount)
                    {
                        AddItem();
                    }
                    else if (!_jsonCount.Equals(0))
                    {
                        AddItem();
                    }
                }

                // Re-arms OnTriggerEnter for the next batch.
                invokeCheck = true;
            }
        }
        else if (tab.Equals(1))
        {
            // Same thresholds as tab 0, without curation tiles or the first-batch adjustment.
            if (itemNum > _jsonCount - 10) //when the number of remains are under 10, add rest of the items.
            {
                for (int i = _jsonCount - itemNum, j = 0; j < i; j++)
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
                // Re-arms OnTriggerEnter for the next batch.
                invokeCheck = true;
            }
        }

        loadingImgCtrl.CancelRotating();
    }

    /// <summary>
    /// A "MoreItem" collider entering this trigger requests the next batch after 0.5 s, but only
    /// while invokeCheck is set.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("MoreItem"))
        {
            if (invokeCheck)
            {
                loadingImgCtrl.RotateLoadingImg();
                Invoke("AddItemFunction", 0.5f);
                invokeCheck = false;
            }
        }
    }

    /// <summary>
    /// Places one tile at (posX, posY), fills it from the current data and moves the layout cursor.
    /// On tab 0 curation tiles come first until curationNum reaches curationCount; every later call
    /// adds the content entry at index itemNum.
    /// </summary>
    void AddItem()
    {
        Debug.Log("item num: " + itemNum);
        float _height = GetComponent<RectTransform>().rect.height;
        // A quarter of the panel height, so the two rows sit at +h/4 and -h/4. For example, a
        // height of 400 gives rows at 100 and -100.
        float _ratio = _height / 4;

        if (firstAddedItem)
        {
            itemObjectBundle_prv = Instantiate(itemObjectBundle);
            itemObjectBundle_prv.transform.SetParent(this.transform);

            itemObjectBundle_prv.GetComponent<Transform>().localScale = Vector3.one;
            itemObjectBundle_prv.transform.localPosition = Vector3.zero;
            // Copies the local rotation of this object, since the bundle is parented to it.
            itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;

            //initialize the scroll panel ===> done on destroyItem()
            scrollPanel.localPosition = Vector3.zero;

            firstAddedItem = false;

            // The first column starts one padding in from the left, and the first tile goes in the
            // top row.
            posX = padd_x;
            posY = _ratio;
        }

        if (tab.Equals(0) && curationNum < curationCount)
        {
            curationObject_prv = Instantiate(curationObject);
            curationObject_prv.transform.SetParent(itemObjectBundle_prv.transform);

            curationObjectRect = curationObject_prv.GetComponent<RectTransform>();
            // X is scaled by ratio, but Y is not, because posY already comes from the panel's
            // actual height.
            curationObjectRect.localPosition = new Vector3 (posX * ratio, posY, 0);
            curationObjectRect.localScale = new Vector3(ratio, ratio, 1);
            curationObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

            // Curation tile 0 is the fixed category tile: a localized title, a translucent white
            // backing, and no JSON data besides its number.
            if (curationNum.Equals(0))
            {
                string title = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        title = "카테고리";
                        break;
                    case SystemLanguage.English:
                        title = "CATEGORY";
                        break;
                    case SystemLanguage.ChineseSimplified: //Chinese
                        title = "类别";
                        break;
                    default:
                        title = "CATEGORY";
                        break;
                }
                curationObject_prv.transform.FindChild("CurationItem").FindChild("CurationTitle").GetComponent<Text>().text = title;
                curationObject_prv.transform.FindChild("CurationItem").FindChild("ThumbnailBack").GetComponent<Image>().color = new Color (1, 1, 1, 0.13725491f);
                CurationDetails cd = curationObject_prv.transform.FindChild("CurationItem").GetComponent<CurationDetails>();
                // Passes the scene references the tile needs to open the curation panel, including
                // this list component.
                cd.curationDetailsPHP.curationNum = curationNum;
                cd.mainPanel = mainPanel;
                cd.curationPanel = curationPanel;
                cd.fadeInOut = fadeInOut;
                cd.currentPanelDistinguisher = currentPanelDistinguisher;
                cd.loadingImgCtrl = loadingImgCtrl;
                cd.addItemCurationList = addItemCurationList;
                cd.addItemContentsList = this.gameObject.GetComponent<AddItemContentsList>();
                cd.vrCursorManager = vrCursorManager;
                cd.soundCtrl = soundCtrl;

                VR_CurationDetails vcd = curationObject_prv.transform.FindChild("CurationItem").GetComponent<VR_CurationDetails>();
                vcd.vrCursorManager = vrCursorManager;
            }
            else
            {
                // Korean shows "title"; every other language shows "title_en".
                string title = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        title = json_curationOnMain[curationNum - 1]["title"].ToString();
                        break;
                    case SystemLanguage.English:
                        title = json_curationOnMain[curationNum - 1]["title_en"].ToString();
                        break;
                    default:
                        title = json_curationOnMain[curationNum - 1]["title_en"].ToString();
                        break;
                }
                curationObject_prv.transform.FindChild("CurationItem").FindChild("CurationTitle").GetComponent<Text>().text = title;

                CurationDetails cd = curationObject_prv.transform.FindChild("CurationItem").GetComponent<CurationDetails>();
                // Copies the curation record into the tile's data holder, indexed curationNum - 1
                // because tile 0 has no record.
                cd.curationDetailsPHP.curationNum = curationNum;
                cd.curationDetailsPHP.id = json_curationOnMain[curationNum - 1]["id"].ToString();
                cd.curationDetailsPHP.status = json_curationOnMain[curationNum - 1]["status"].ToString();
                cd.curationDetailsPHP.title = json_curationOnMain[curationNum - 1]["title"].ToString();
                cd.curationDetailsPHP.background_img = json_curationOnMain[curationNum - 1]["background_img"].ToString();
                cd.curationDetailsPHP.mainoption = json_curationOnMain[curationNum - 1]["mainoption"].ToString();
                cd.curationDetailsPHP.order_index = json_curationOnMain[curationNum - 1]["order_index"].ToString();
                cd.curationDetailsPHP.createtime = json_curationOnMain[curationNum - 1]["createtime"].ToString();

                // Loads the background image asynchronously, and the tile shows it once the
                // download finishes.
                StartCoroutine(GetCurationThumbnail(curationNum - 1, curationObject_prv));
                cd.mainPanel = mainPanel;
                cd.curationPanel = curationPanel;
                cd.fadeInOut = fadeInOut;
                cd.currentPanelDistinguisher = currentPanelDistinguisher;
                cd.loadingImgCtrl = loadingImgCtrl;
                cd.addItemCurationList = addItemCurationList;
                cd.addItemContentsList = this.gameObject.GetComponent<AddItemContentsList>();
                cd.vrCursorManager = vrCursorManager;
                cd.soundCtrl = soundCtrl;

                VR_CurationDetails vcd = curationObject_prv.transform.FindChild("CurationItem").GetComponent<VR_CurationDetails>();
                vcd.vrCursorManager = vrCursorManager;
            }


            // The next tile goes in the other row.
            posY = -posY;//row change

            // Incremented before naming, so names run Curation1, Curation2 and so on.
            curationNum++;
            curationObject_prv.name = "Curation" + curationNum.ToString();

            // An even count means the bottom row was just filled, so the cursor moves one column
            // right and the column is no longer half-filled.
            if ((curationNum % 2).Equals(0))
            {
                posX += curationObjectRect.rect.width + padd_x;
                restNum = 0;
            }
            else
            {
                restNum = curationObjectRect.rect.width;
            }

            // Scroll width covers the current column plus any lone top tile and two paddings. For
            // example, posX 10, restNum 200, padd_x 10 and ratio 0.5 give (10 + 200 + 20) × 0.5 =
            // 115.
            scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x * 2) * ratio, 0);
            float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
            // Keeps the collider's y and moves its x center to the current column.
            scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
        }
        else
        {
            // Content tile for entry itemNum of the active list.
            itemObject_prv = Instantiate(itemObject);
            itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);

            itemObjectRect = itemObject_prv.GetComponent<RectTransform>();
            //이부분에서 크기가 곱에 따라 커짐.
            itemObjectRect.localPosition = new Vector3(posX * ratio, posY, 0);
            itemObjectRect.localScale = new Vector3(ratio, ratio, 1);
            itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

            // Passes every panel and manager the tile needs to open its detail view, purchase flow
            // and reviews.
            ContentsDetails cd = itemObject_prv.transform.FindChild("ContentsItem").GetComponent<ContentsDetails>();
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

            //vr setting
            cd.vr_contentsDetailManager = vr_contentsDetailManager;
            cd.currentPanelDistinguisher = currentPanelDistinguisher;
            cd.addReviewManager = addReviewManager;
            cd.paymentCtrl = paymentCtrl;
            cd.soundCtrl = soundCtrl;
            cd.alertMessageCtrl = alertMessageCtrl;
            Transform _contentsItem = itemObject_prv.transform.FindChild("ContentsItem");
            VR_ContentsDetails vcd;
            // Both the thumbnail and the provider icon carry VR components that need the cursor
            // manager.
            vcd = _contentsItem.FindChild("Thumbnail").GetComponent<VR_ContentsDetails>();
            vcd.vrCursorManager = vrCursorManager;
            vcd = _contentsItem.FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<VR_ContentsDetails>();
            vcd.vrCursorManager = vrCursorManager;

            string _status = string.Empty;
            if (tab.Equals(0))
            {
                _status = json_trueContents[itemNum]["status"].ToString();
            }
            else if (tab.Equals(1))
            {
                _status = json_trueMyContents[itemNum]["status"].ToString();
            }

            // The Uploading badge stays only on entries still "encoding".
            if (!_status.Equals("encoding"))
            {
                Destroy(itemObject_prv.transform.FindChild("ContentsItem").FindChild("Uploading").gameObject);
            }


            // 크기 적용되는 곳
            Transform _BackGround = itemObject_prv.transform.FindChild("ContentsItem").FindChild("BackGround");
            string hitViews = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                hitViews = "조회수 ";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                hitViews = "Views ";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                hitViews = "Views ";
            }
            else
            {
                hitViews = "Views ";
            }

            // Title, provider name and the comma-grouped view count come from the same entry of
            // the active list.
            if (tab.Equals(0))
            {
                _BackGround.FindChild("ContentsTitle").GetComponent<Text>().text = json_trueContents[itemNum]["title"].ToString();
                _BackGround.FindChild("ContentsProvider").GetComponent<Text>().text = json_trueContents[itemNum]["worldname"].ToString();
                _BackGround.FindChild("Views").GetComponent<Text>().text = hitViews + InsertCommaForViews(json_trueContents[itemNum]["hit"].ToString());

                // Both images load asynchronously; each coroutine also hands its texture to the
                // tile's ContentsDetails.
                StartCoroutine(GetThumb(itemNum, itemObject_prv, cd));
                StartCoroutine(GetIcon(itemNum, itemObject_prv, cd));
            }
            else if (tab.Equals(1))
            {
                _BackGround.FindChild("ContentsTitle").GetComponent<Text>().text = json_trueMyContents[itemNum]["title"].ToString();
                _BackGround.FindChild("ContentsProvider").GetComponent<Text>().text = json_trueMyContents[itemNum]["worldname"].ToString();
                _BackGround.FindChild("Views").GetComponent<Text>().text = hitViews + InsertCommaForViews(json_trueMyContents[itemNum]["hit"].ToString());

                StartCoroutine(GetThumb(itemNum, itemObject_prv, cd));
                StartCoroutine(GetIcon(itemNum, itemObject_prv, cd));
            }

            // Every tile receives the same shared panel references.
            cd.contentsDetailPanelObj.thumbnailMask = contentsDetailPanelObj.thumbnailMask;
            cd.contentsDetailPanelObj.contentsThumbnail = contentsDetailPanelObj.contentsThumbnail;
            cd.contentsDetailPanelObj.contentsTitle = contentsDetailPanelObj.contentsTitle;
            cd.contentsDetailPanelObj.providerProfile = contentsDetailPanelObj.providerProfile;
            cd.contentsDetailPanelObj.providerName = contentsDetailPanelObj.providerName;
            cd.contentsDetailPanelObj.views = contentsDetailPanelObj.views;
            cd.contentsDetailPanelObj.playButtonText = contentsDetailPanelObj.playButtonText;
            cd.contentsDetailPanelObj.contentsDescription = contentsDetailPanelObj.contentsDescription;
            cd.contentsDetailPanelObj.screenShots = contentsDetailPanelObj.screenShots;
            cd.contentsDetailPanelObj.background = contentsDetailPanelObj.background;
            cd.contentsDetailPanelObj.addItemScreenShot = contentsDetailPanelObj.addItemScreenShot;
            cd.contentsDetailPanelObj.addItemReview = contentsDetailPanelObj.addItemReview;

            cd.contentsProviderPanelObj.background = contentsProviderPanelObj.background;
            cd.contentsProviderPanelObj.providerProfile = contentsProviderPanelObj.providerProfile;
            cd.contentsProviderPanelObj.providerName = contentsProviderPanelObj.providerName;
            cd.contentsProviderPanelObj.providerDetailInfo = contentsProviderPanelObj.providerDetailInfo;
            cd.contentsProviderPanelObj.addItemContentsProvider = contentsProviderPanelObj.addItemContentsProvider;

            // Copies the full record so the detail view can work without looking up the list
            // again.
            if (tab.Equals(0))
            {
                cd.contentsListPHP.id = json_trueContents[itemNum]["id"].ToString();
                cd.contentsListPHP.status = json_trueContents[itemNum]["status"].ToString();
                cd.contentsListPHP.category = json_trueContents[itemNum]["category"].ToString();
                cd.contentsListPHP.thumb = json_trueContents[itemNum]["thumb"].ToString();
                cd.contentsListPHP.title = json_trueContents[itemNum]["title"].ToString();
                cd.contentsListPHP.world_id = json_trueContents[itemNum]["world_id"].ToString();
                cd.contentsListPHP.hit = json_trueContents[itemNum]["hit"].ToString();
                cd.contentsListPHP.down = json_trueContents[itemNum]["down"].ToString();
                cd.contentsListPHP.detail = json_trueContents[itemNum]["detail"].ToString();
                cd.contentsListPHP.cost = json_trueContents[itemNum]["cost"].ToString();
                cd.contentsListPHP.movieurl = json_trueContents[itemNum]["movieurl"].ToString();
                cd.contentsListPHP.movie3d = json_trueContents[itemNum]["movie3d"].ToString();
                cd.contentsListPHP.screenshot = json_trueContents[itemNum]["screenshot"].ToString();
                cd.contentsListPHP.createTime = json_trueContents[itemNum]["createtime"].ToString();
                cd.contentsListPHP.icon = json_trueContents[itemNum]["icon"].ToString();
                cd.contentsListPHP.admin = json_trueContents[itemNum]["admin"].ToString();
                cd.contentsListPHP.background = json_trueContents[itemNum]["background"].ToString();
                cd.contentsListPHP.worldName = json_trueContents[itemNum]["worldname"].ToString();
                cd.contentsListPHP.contents_version = json_trueContents[itemNum]["contents_version"].ToString();
                cd.contentsListPHP.contents_password = json_trueContents[itemNum]["contents_password"].ToString();
            }
            else if (tab.Equals(1))
            {
                cd.contentsListPHP.id = json_trueMyContents[itemNum]["id"].ToString();
                cd.contentsListPHP.status = json_trueMyContents[itemNum]["status"].ToString();
                cd.contentsListPHP.category = json_trueMyContents[itemNum]["category"].ToString();
                cd.contentsListPHP.thumb = json_trueMyContents[itemNum]["thumb"].ToString();
                cd.contentsListPHP.title = json_trueMyContents[itemNum]["title"].ToString();
                cd.contentsListPHP.world_id = json_trueMyContents[itemNum]["world_id"].ToString();
                cd.contentsListPHP.hit = json_trueMyContents[itemNum]["hit"].ToString();
                cd.contentsListPHP.down = json_trueMyContents[itemNum]["down"].ToString();
                cd.contentsListPHP.detail = json_trueMyContents[itemNum]["detail"].ToString();
                cd.contentsListPHP.cost = json_trueMyContents[itemNum]["cost"].ToString();
                cd.contentsListPHP.movieurl = json_trueMyContents[itemNum]["movieurl"].ToString();
                cd.contentsListPHP.movie3d = json_trueMyContents[itemNum]["movie3d"].ToString();
                cd.contentsListPHP.screenshot = json_trueMyContents[itemNum]["screenshot"].ToString();
                cd.contentsListPHP.createTime = json_trueMyContents[itemNum]["createtime"].ToString();
                cd.contentsListPHP.icon = json_trueMyContents[itemNum]["icon"].ToString();
                cd.contentsListPHP.admin = json_trueMyContents[itemNum]["admin"].ToString();
                cd.contentsListPHP.background = json_trueMyContents[itemNum]["background"].ToString();
                cd.contentsListPHP.worldName = json_trueMyContents[itemNum]["worldname"].ToString();
                cd.contentsListPHP.contents_version = json_trueMyContents[itemNum]["contents_version"].ToString();
                cd.contentsListPHP.contents_password = json_trueMyContents[itemNum]["contents_password"].ToString();
            }

            // Flips the row, then increments, so itemNum is now 1-based for the name and the
            // parity checks below.
            posY = -posY;//row change
            itemNum++;
            itemObject_prv.name = "Content" + itemNum.ToString();

            if (tab.Equals(0))
            {
                // With even curationCount, curations fill whole columns, so a content column is
                // complete after every even item. With odd curationCount, item 1 completes the
                // last curation column, so columns complete after odd items. For example, 3
                // curations: item 1 bottom (advance), item 2 top, item 3 bottom (advance).
                if ((curationCount % 2).Equals(0))
                {
                    if ((itemNum % 2).Equals(0))
                    {
                        posX += itemObjectRect.rect.width + padd_x;
                        restNum = 0;
                    }
                    else
                    {
                        restNum = itemObjectRect.rect.width;
                    }
                }
                else
                {
                    if ((itemNum % 2).Equals(0))
                    {
                        restNum = itemObjectRect.rect.width;
                    }
                    else
                    {
                        posX += itemObjectRect.rect.width + padd_x;
                        restNum = 0;
                    }
                }
            }
            else
            {
                // Tab 1 has no curations, so columns complete after every even item.
                if ((itemNum % 2).Equals(0))
                {
                    posX += itemObjectRect.rect.width + padd_x;
                    restNum = 0;
                }
                else
                {
                    restNum = itemObjectRect.rect.width;
                }
            }

            //Get true jsonCount depending on the selected option(0:contents/1:mycontents)
            int truejsonCount = 0;
            if (tab.Equals(0))
            {
                truejsonCount = jsonCount_trueContents;
            }
            else if (tab.Equals(1))
            {
                truejsonCount = jsonCount_trueMyContents;
            }

            if (tab.Equals(0))
            {
                // Mid-list, the width keeps room for a half column plus two paddings.
                if (itemNum < truejsonCount)//Before the end of the list
                {
                    scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x * 2) * ratio, 0);
                    float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                    scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                }
                else//end of the list
                {
                    //modified 2016.04.12 containing curations
                    if ((curationCount % 2).Equals(0))//curation exists
                    {
                        // At the end, the tile parity decides whether the last column is full. For
                        // example, with curationCount 2 and 4 items, posX already ends past a full
                        // column plus padding, so posX alone is the width. An odd count leaves a
                        // lone top tile, so restNum and one padding are added.
                        if ((truejsonCount % 2).Equals(0))
                        {
                            scrollPanel.sizeDelta = new Vector2 (posX * ratio, 0);
                            float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                            scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                        }
                        else
                        {
                            scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x) * ratio, 0);
                            float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                            scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                        }
                    }
                    else//no curation
                    {
                        // Odd curationCount flips the parity: an even item count leaves the last
                        // column half-filled, and an odd one ends on a full column.
                        if ((truejsonCount % 2).Equals(0))
                        {
                            scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x) * ratio, 0);
                            float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                            scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                        }
                        else
                        {
                            scrollPanel.sizeDelta = new Vector2 (posX * ratio, 0);
                            float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                            scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                        }
                    }
                }
            }
            else if (tab.Equals(1))
            {
                // Tab 1 pairs items directly: an even count ends on a full column, and an odd
                // count leaves a lone top tile.
                if (itemNum < truejsonCount)
                {
                    scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x * 2) * ratio, 0);
                    float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                    scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                }
                else
                {
                    if ((truejsonCount % 2).Equals(0))
                    {
                        scrollPanel.sizeDelta = new Vector2 (posX * ratio, 0);
                        float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                        scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                    }
                    else
                    {
                        scrollPanel.sizeDelta = new Vector2 ((posX + restNum + padd_x) * ratio, 0);
                        float _centerY = scrollPanel.GetComponent<BoxCollider>().center.y;
                        scrollPanel.GetComponent<BoxCollider>().center = new Vector3 (posX * ratio, _centerY, 0);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Formats a string of cents as a decimal amount by placing the point before the last two
    /// digits. "0" becomes "FREE", "5" becomes "0.05", "45" becomes "0.45" and "1299" becomes
    /// "12.99". Lengths above 9 come back unchanged.
    /// </summary>
    private string CentToDollar(string _cent)
    {
        switch (_cent.Length)
        {
            case 1:
                if (_cent.Equals("0"))
                {
                    _cent = "FREE";
                }
                else
                {
                    _cent = "0.0" + _cent;
                }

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
            default:
                break;
        }

        if (_cent.Contains("FREE"))
        {
            return _cent;
        }
        else
        {
            return _cent;
        }
    }

    /// <summary>
    /// Adds thousands separators to a digit string of up to 11 characters. For example, "1234567"
    /// becomes "1,234,567": the comma at 1 gives "1,234567", then the comma at 5 gives "1,234,567".
    /// Each later index accounts for commas already inserted.
    /// </summary>
    private string InsertCommaForViews(string _views)
    {
        string comma = ",";

        // Lengths 1 to 3 need no comma, and lengths above 11 fall through unchanged.
        switch (_views.ToCharArray().Length)
        {
            case 1:
                break;
            case 2:
                break;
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
    /// Downloads the content thumbnail, shows it on the tile and hands the texture to
    /// ContentsDetails.
    /// </summary>
    IEnumerator GetThumb(int i, GameObject _itemObj, ContentsDetails _contentsDetails)
    {
        WWW thumb = null;

        // Runs synchronously within StartCoroutine, before the first yield, so the URL comes from
        // the list that was active when AddItem ran.
        if (tab.Equals(0))
        {
            thumb = new WWW(((JsonData)json_trueContents[i]["thumb"]).ToString());
        }
        else if (tab.Equals(1))
        {
            thumb = new WWW(((JsonData)json_trueMyContents[i]["thumb"]).ToString());
        }

        // Waits until the download completes before reading the texture.
        yield return thumb;

        _itemObj.transform.FindChild("ContentsItem").FindChild("Thumbnail").GetComponent<RawImage>().texture = thumb.texture;

        //connect to contents detail manager
        _contentsDetails.thumbnailImg = thumb.texture;
    }

    /// <summary>
    /// Downloads the provider icon in the same way as GetThumb and shows it in the tile's
    /// ProviderProfile image.
    /// </summary>
    IEnumerator GetIcon(int i, GameObject _itemObj, ContentsDetails _contentsDetails)
    {
        WWW icon = null;

        if (tab.Equals(0))
        {
            icon = new WWW(((JsonData)json_trueContents[i]["icon"]).ToString());
        }
        else if (tab.Equals(1))
        {
            icon = new WWW(((JsonData)json_trueMyContents[i]["icon"]).ToString());
        }

        yield return icon;

        _itemObj.transform.FindChild("ContentsItem").FindChild("BackGround").FindChild("ProviderProfileBundle").FindChild("ProviderProfile").GetComponent<RawImage>().texture = icon.texture;

        //connect to contents detail manager
        _contentsDetails.providerProfileImg = icon.texture;
    }

    /// <summary>
    /// Downloads a curation's background_img and shows it on that tile. The index is already
    /// converted to the json_curationOnMain position.
    /// </summary>
    IEnumerator GetCurationThumbnail(int i, GameObject _itemObj)
    {
        WWW curationThumb = new WWW(((JsonData)json_curationOnMain[i]["background_img"]).ToString());

        yield return curationThumb;

        _itemObj.transform.FindChild("CurationItem").FindChild("Thumbnail").GetComponent<RawImage>().texture = curationThumb.texture;
    }

    /// <summary>
    /// Korean returns the label unchanged. English and the default case map five fixed labels to
    /// English text, and Simplified Chinese maps them to Chinese. Any other label yields an empty
    /// string in those languages.
    /// </summary>
    private string LanguageSet(string _text)
    {
        string text = string.Empty;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                text = _text;
                break;
            case SystemLanguage.English:
                if (_text.Equals("전체보기"))
                {
                    text = "All";
                }
                else if (_text.Equals("영화관"))
                {
                    text = "Cinema";
                }
                else if (_text.Equals("궁궐은 살아있다 시리즈"))
                {
                    text = "Korean palace is alive series";
                }
                else if (_text.Equals("VR 게임"))
                {
                    text = "VR games";
                }
                else if (_text.Equals("축제"))
                {
                    text = "Festival";
                }
                break;
            case SystemLanguage.ChineseSimplified:
                if (_text.Equals("전체보기"))
                {
                    text = "所有";
                }
                else if (_text.Equals("영화관"))
                {
                    text = "电影";
                }
                else if (_text.Equals("궁궐은 살아있다 시리즈"))
                {
                    text = "韩国宫殿还活着";
                }
                else if (_text.Equals("VR 게임"))
                {
                    text = "VR游戏";
                }
                else if (_text.Equals("축제"))
                {
                    text = "节";
                }
                break;
            default:
                if (_text.Equals("전체보기"))
                {
                    text = "All";
                }
                else if (_text.Equals("영화관"))
                {
                    text = "Cinema";
                }
                else if (_text.Equals("궁궐은 살아있다 시리즈"))
                {
                    text = "Korean palace is alive series";
                }
                else if (_text.Equals("VR 게임"))
                {
                    text = "VR games";
                }
                else if (_text.Equals("축제"))
                {
                    text = "Festival";
                }
                break;
        }

        return text;
    }
}
