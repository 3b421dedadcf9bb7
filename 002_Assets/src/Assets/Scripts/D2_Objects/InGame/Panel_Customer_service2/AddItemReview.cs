/*
 * Downloads the review list for one content id and builds it into a scrolling list in pages of up
 * to ten items. A request waits on the shared WWWHelper's isUsingHelper flag, the callback parses
 * the JSON array, and after a 0.5 s delay the first page is built. Further pages are added when a
 * collider tagged "MoreItem" enters this object's trigger. The state kept across pages is
 * json_review and jsonCount_review, plus itemNum as the next array index and posY as the running
 * vertical offset, and all of it is reset only when a reload destroys the old bundle.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class AddItemReview : MonoBehaviour {
    public GameObject itemObject, itemObjectBundle;
    /// <summary>
    /// The instantiated container for the current list and the most recently built item. The bundle
    /// is created on the first AddItem after a reset.
    /// </summary>
    private GameObject itemObject_prv, itemObjectBundle_prv;
    /// <summary>
    /// Refers to the last built item's rect, which DestroyItem also moves back to zero.
    /// </summary>
    private RectTransform itemObjectRect;
    public RectTransform scrollPanel;
    /// <summary>
    /// References to the detail panel's UI objects, copied into every item's ReviewDetails so a
    /// selected review can fill that panel.
    /// </summary>
    [System.Serializable]
    public struct Reviewer
    {
        public GameObject profile;
        public GameObject name;
        public GameObject reviewText;
        public GameObject star;
        public GameObject dateTimeText;
    }
    public Reviewer reviewer;
    [System.Serializable]
    public struct WorldManager
    {
        public GameObject profile;
        public GameObject name;
        public GameObject answerText;
        public GameObject dateTimeText;
    }
    public WorldManager worldManager;

    public GameObject contentsDetailPanel;
    public GameObject addReviewPanel;
    public GameObject reviewNAnswerDetailPanel;
    public GameObject review_alertMessage;

    /// <summary>
    /// The running offset for the next item: the sum of each item's height plus padd_y.
    /// </summary>
    public float posY;
    public float padd_y;
    /// <summary>
    /// Counts the items built so far, which is also the JSON index the next AddItem reads.
    /// </summary>
    public int itemNum;
    public bool isLoaded;
    /// <summary>
    /// While true, the next AddItem creates a new bundle and resets the scroll panel position.
    /// </summary>
    private bool firstAddedItem = true;

    public RawImage providerProfile;

    public string admin;
    public string contents_id;
    
    private JsonData json_review;
    private int jsonCount_review;

    public GameObject addReview_Button;

    public FadeInOut fadeInOut;
    public LoadingImgCtrl loadingImgCtrl;
    public AddReviewManager addReviewManager;
    public AlertMessageCtrl alertMessageCtrl;
    public SoundCtrl soundCtrl;
    public VRCursorManager vrCursorManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public ReviewNAnswerDetailManager reviewNAnswerDetailManager;

    public WWWHelper helper;
    /// <summary>
    /// Set after each full page of ten, and cleared when the trigger queues the next page, so
    /// repeated trigger hits queue only one page at a time.
    /// </summary>
    public bool invokeCheck;

    // Use this for initialization
    void Start () {
        LanguageSet();
    }

    public void GetReviewList_InvRpt()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            // Save network connected flag.
            Save.SaveBool("network_connected", false);
            string m = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                m = "네트워크가 연결되어 있지 않습니다." + "\n" + "네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                m = "No network connected." + "\n" + "Network connection needs to be checked.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                m = "无网络连接。" + "\n" + "网络连接需要进行检查。";
            else
                m = "No network connected." + "\n" + "Network connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(m, 3f, 0.01f);
        }
        else
        {
            helper = WWWHelper.Instance;
            // Cancels its own repeated invocation only once contents_id is non-empty. Until then,
            // a repeating caller keeps calling it, and an unreachable network shows the alert on
            // each call.
            if (!contents_id.Equals(string.Empty))
            {
                CancelInvoke("GetReviewList_InvRpt");

                // 로딩중 표시
                loadingImgCtrl.RotateLoadingImg();

                // Waits at 0.01 s intervals until the shared helper is free, then claims it.
                InvokeRepeating("SimultaneousUse_review", 0f, 0.01f);
            }
        }
    }

    void SimultaneousUse_review()
    {
        if (!helper.isUsingHelper)
        {
            UseWWWServer_review();
            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_review");
        }
    }

    void UseWWWServer_review()
    {
        string url = "https://www.vrservice.example/vrworld/contents_review_list.php";
        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("contents_id", contents_id);
        helper.OnHttpRequest += OnHttpRequest_review;
        helper.post(100, url, post);
    }

    void OnHttpRequest_review(int id, WWW www)
    {
        if (www.error != null)
        {
            // 로딩중 표시 취소
            loadingImgCtrl.CancelRotating();

            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);
        // The body must be a JSON array whose entries carry star, review, writer, user_name,
        // createtime and reply, which AddItem reads.
        json_review = JsonMapper.ToObject(www.text);
        jsonCount_review = json_review.Count;
        Debug.Log("json count review: " + jsonCount_review);

        review_alertMessage.SetActive(false);
        // Frees the shared helper for other components once the response is parsed, before any
        // items are built.
        helper.isUsingHelper = false;
        // With no reviews, the empty message is shown and the add-review button becomes clickable
        // without building anything.
        if (jsonCount_review.Equals(0))
        {
            review_alertMessage.SetActive(true);
            loadingImgCtrl.CancelRotating();

            addReview_Button.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            InitializeReviewList();
        }
    }

    public void InitializeReviewList()
    {
        DestroyItem();
        // The new list is built 0.5 s later through Invoke, not in this frame.
        Invoke("AddItemFunction", 0.5f);
    }

    public void DestroyItem()
    {
        // Only a list that has been built is torn down. The parent's EnableCollider_V is disabled
        // here and turned on again only when the last item of the new list is added.
        if (itemObjectBundle_prv != null)
        {
            transform.parent.FindChild("EnableCollider_V").GetComponent<BoxCollider>().enabled = false;
            firstAddedItem = true;
            isLoaded = false;
            Destroy(itemObjectBundle_prv);
            itemNum = 0;
            posY = 0;
            itemObjectRect.localPosition = Vector3.zero;
            scrollPanel.sizeDelta = Vector2.zero;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("MoreItem"))
        {
            if (invokeCheck)
            {
                Invoke("AddItemFunction", 0.5f);
                invokeCheck = false;
            }
        }
    }

    void AddItemFunction()
    {
        // Builds whatever remains when fewer than ten are left, otherwise a full page of ten.
        // Example with 23 reviews: itemNum 0 and 10 are not above 13, so ten are built each time;
        // at 20 (above 13) the remaining 3 are built, and invokeCheck stays false so no further
        // page is queued.
        if (itemNum > jsonCount_review - 10)
        {
            int count = jsonCount_review - itemNum;
            for (int j = 0; j < count; j++)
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

        // 로딩중 표시 취소
        loadingImgCtrl.CancelRotating();

        // The add-review button is enabled after every page, not only after the last one.
        addReview_Button.GetComponent<BoxCollider>().enabled = true;
    }

    void AddItem()
    {
        if (firstAddedItem)
        {
            itemObjectBundle_prv = Instantiate(itemObjectBundle) as GameObject;
            itemObjectBundle_prv.transform.SetParent(this.transform);
            itemObjectBundle_prv.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
            itemObjectBundle_prv.transform.localPosition = new Vector3(0f, 0f, 0f);
            // The bundle copies its parent's local rotation, and each item then copies the
            // bundle's rotation.
            itemObjectBundle_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.parent.localEulerAngles;
            scrollPanel.localPosition = Vector3.zero;

            firstAddedItem = false;
        }

        itemObject_prv = Instantiate(itemObject) as GameObject;
        itemObject_prv.transform.SetParent(itemObjectBundle_prv.transform);

        itemObjectRect = itemObject_prv.GetComponent<RectTransform>();
        // Items are stacked downward: each one is placed at minus posY, the total of the earlier
        // heights and paddings.
        itemObjectRect.localPosition = new Vector3(0f, -posY, 0f);
        itemObject_prv.transform.localEulerAngles = itemObjectBundle_prv.transform.localEulerAngles;

        GameObject mainReview = itemObject_prv.transform.FindChild("Review").gameObject;
        GameObject reviewText = mainReview.transform.FindChild("ReviewText").gameObject;
        GameObject arrow = itemObject_prv.transform.FindChild("Arrow").gameObject;
        GameObject mainAnswer = itemObject_prv.transform.FindChild("Answer").gameObject;
        GameObject answerText = mainAnswer.transform.FindChild("AnswerText").gameObject;

        mainReview.GetComponent<VR_ReviewDetails>().vrCursorManager = vrCursorManager;
        mainAnswer.GetComponent<VR_ReviewDetails>().vrCursorManager = vrCursorManager;

        // The star value is parsed from its string form, and the stars image shows it as a
        // fraction of 5. For example, 3.5 fills 0.7 of the image.
        float starPoint = (float)System.Convert.ToDouble(json_review[itemNum]["star"].ToString());
        string reviewTextStr = json_review[itemNum]["review"].ToString();
        // Line-break tags are flattened to spaces for both the list text and the detail text.
        reviewTextStr = reviewTextStr.Replace("<br>", " ");

        ReviewDetails rd = itemObject_prv.GetComponent<ReviewDetails>();
        rd.fadeInOut = fadeInOut;
        rd.contentsDetailPanel = contentsDetailPanel;
        rd.addReviewPanel = addReviewPanel;
        rd.reviewer_id = json_review[itemNum]["writer"].ToString();
        // The answer is attributed to the admin field, the profile comes from providerProfile, and
        // the answer time is left empty.
        rd.answerer_id = admin;
        rd.loadingImgCtrl = loadingImgCtrl;
        rd.currentPanelDistinguisher = currentPanelDistinguisher;
        rd.addReviewManager = addReviewManager;
        rd.reviewNAnswerDetailPanel = reviewNAnswerDetailPanel;
        rd.alertMessageCtrl = alertMessageCtrl;
        rd.soundCtrl = soundCtrl;
        rd.reviewNAnswerDetailManager = reviewNAnswerDetailManager;
        rd.reviewer.profile = reviewer.profile;
        rd.reviewer.name = reviewer.name;
        rd.reviewer.reviewText = reviewer.reviewText;
        rd.reviewer.star = reviewer.star;
        rd.reviewer.dateTimeText = reviewer.dateTimeText;
        rd.reviewerDetail.name = json_review[itemNum]["user_name"].ToString();
        rd.reviewerDetail.reviewText = reviewTextStr;
        rd.reviewerDetail.star = starPoint;
        rd.reviewerDetail.dateTimeText = json_review[itemNum]["createtime"].ToString();
        rd.worldManager.profile = worldManager.profile;
        rd.worldManager.name = worldManager.name;
        rd.worldManager.answerText = worldManager.answerText;
        rd.worldManager.dateTimeText = worldManager.dateTimeText;
        rd.worldManagerDetail.profile = providerProfile.texture;
        string wm = string.Empty;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                wm = "월드 관리자";
                break;
            case SystemLanguage.English:
                wm = "World Manager";
                break;
            case SystemLanguage.Chinese:
                wm = "World Manager";
                break;
            default:
                wm = "World Manager";
                break;
        }
        rd.worldManagerDetail.name = wm;
        rd.worldManagerDetail.answerText = json_review[itemNum]["reply"].ToString();
        rd.worldManagerDetail.dateTimeText = string.Empty;

        // A suffix is added to the reviewer name only for Korean; every other language appends
        // nothing.
        string san = string.Empty;
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            san = "님";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            san = string.Empty;
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
        {
            san = string.Empty;
        }
        else
        {
            san = string.Empty;
        }
        mainReview.transform.FindChild("Reviewer").GetComponent<Text>().text = json_review[itemNum]["user_name"].ToString() + san;
        reviewText.GetComponent<ellipsisText>().text = reviewTextStr;
        mainReview.transform.FindChild("ReviewTime").GetComponent<Text>().text = json_review[itemNum]["createtime"].ToString();
        mainReview.transform.FindChild("Reviewer").FindChild("Star").GetComponent<Image>().fillAmount = starPoint / 5f;

        Vector2 rtnSizeDelta = new Vector2(reviewText.GetComponent<ellipsisText>().preferredWidth, reviewText.GetComponent<ellipsisText>().preferredHeight);

        float rsh = itemObject_prv.GetComponent<RectTransform>().rect.height;
        float mrh = mainReview.GetComponent<RectTransform>().rect.height;
        float mah = mainAnswer.GetComponent<RectTransform>().rect.height;
        itemObjectRect.GetComponent<RectTransform>().localScale = Vector3.one;

        // The top and bottom edge colliders are placed at the item's top and at its full height
        // below it.
        itemObject_prv.transform.FindChild("Collider_T").GetComponent<BoxCollider>().enabled = true;
        itemObject_prv.transform.FindChild("Collider_B").GetComponent<BoxCollider>().enabled = true;
        itemObject_prv.transform.FindChild("Collider_T").GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);
        itemObject_prv.transform.FindChild("Collider_B").GetComponent<RectTransform>().localPosition = new Vector3(0f, -itemObjectRect.rect.height, 0f);

        // Example with item heights of 120 and padd_y 10: posY becomes 130 after the first item
        // and 260 after the second.
        posY += itemObjectRect.rect.height + padd_y;
        itemNum++;

        // Items are named from 1 because itemNum is incremented first.
        itemObject_prv.name = "Review" + itemNum.ToString();

        if (itemNum < jsonCount_review)
        {
            // While more reviews remain, the scroll area is posY plus padd_y, so 140 after the
            // first item in the example above.
            scrollPanel.sizeDelta = new Vector2(0, posY + padd_y);
        }
        else
        {
            isLoaded = true;

            loadingImgCtrl.CancelRotating();

            // After the last item, the trailing padding is removed. Two items of 120 give 260 − 10
            // = 250, which is 120 + 10 + 120.
            scrollPanel.sizeDelta = new Vector2(0, posY - padd_y);
            // The list is marked loaded, and the parent's EnableCollider_V, disabled by
            // DestroyItem, is turned back on.
            transform.parent.FindChild("EnableCollider_V").GetComponent<BoxCollider>().enabled = true;
        }
    }

    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                // Only the empty-list message is localized here; item text is localized per item
                // in AddItem.
                review_alertMessage.GetComponent<Text>().text = "등록된 리뷰가 없습니다.";
                break;
            case SystemLanguage.English:
                review_alertMessage.GetComponent<Text>().text = "No review.";
                break;
            case SystemLanguage.Chinese:
                review_alertMessage.GetComponent<Text>().text = "没有审查。";
                break;
            default:
                review_alertMessage.GetComponent<Text>().text = "No review.";
                break;
        }
    }
}
