/*
 * Drives the search panel. The user picks one of two search options, which highlights that
 * option's label and expands the input circle. The search button then passes the option number (0,
 * 1, or -1 if none is chosen) to addItemSearchList, and the count comes back through
 * GetSearchResultNum. Two flags hold the chosen option, and InitializeSearchPanel clears them
 * along with the circle and the search button. Each panel switch disables every BoxCollider under
 * the outgoing panel at once and restores the incoming panel's colliders one second later.
 * currentPanelDistinguisher is told about each switch, and labels follow the system language, set
 * once in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class SearchManager : MonoBehaviour {

    // Scripts
    public FadeInOut             fadeInOut;
    public GameObject            mainPanel;
    public GameObject            searchPanel;
    public GameObject            keyboardPanel;
    public GameObject            keyboardPanel_originalPos;
    public GameObject            keyboardPanel_arrivalPos;
    public GameObject            solidCircle;
    public GameObject            searchButton;
    public GameObject            searchOptionButtonPanel;
    public GameObject            normalSearchButton;
    public GameObject            codeSearchButton;
    /// <summary>
    /// At most one of these two flags is true. Each option click clears the other flag,
    /// InitializeSearchPanel clears both, and OnClickSearchButton turns them into the option
    /// number.
    /// </summary>
    bool                         normalSearchButtonClicked;
    bool                         codeSearchButtonClicked;
    public Text                  searchResultNum;
    public GameObject            textArea;
    public Text                  typedText;
    /// <summary>
    /// The count from the latest GetSearchResultNum call, kept as text so that the zero case is a
    /// string compare.
    /// </summary>
    string                       searchResult;
    public AddItemSearchList     addItemSearchList;
    public HomeManager           homeManager;
    public VR_HomeManager        vr_homeManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AlertMessageCtrl      alertMessageCtrl;
    public ModeChange            modeChange;
    public ObjectMovementCtrl    objectMovementCtrl;
    public SoundCtrl             soundCtrl;

    public Text                  searchText;
    public Text                  searchNotificationText;
    public Text                  normalSearchButtonText;
    public Text                  codeSearchButtonText;




    void Start()
    {
        // Runs once, so the labels keep the language the system reported at startup.
        LanguageSet();
    }




    /// <summary>
    /// CAUTION!!!!!
    /// Always check CloseButton and SettingsButton when you're doing something related to keyboard
    /// If there is something hit the keyboard area continuously, 
    /// closeButton, settingsButton are unclickable...*
    /// 
    /// also, "BoxCollider_Group" of the Close Button panel
    /// </summary>

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        // Resetting the options first hides the circle and the search button, so the next visit
        // starts again from the option choice.
        InitializeSearchPanel();
        searchResultNum.text = string.Empty;
        OnClickRemoveTextButton();

        // The main panel is made active and fully opaque before the coroutine below runs. The
        // coroutine only finds colliders under active objects.
        mainPanel.SetActive(true);    
        mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        fadeInOut.FadeOut(searchPanel, 0.001f);
        addItemSearchList.DestroyItem();

        // Every collider under the search panel goes off at once. The main panel's colliders come
        // back one second later through the coroutine.
        DisableBoxCollider2D(searchPanel);
        currentPanelDistinguisher.CurrentPanelIs(mainPanel);

        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }
    
    public void OnClickSolidCircle()
    {
        // Outside the "VR" state this click does nothing.
        if (modeChange.curState.Equals("VR"))
        {
            // Control panel
            DisableBoxCollider2D(searchPanel);   
            fadeInOut.FadeIn(keyboardPanel, 0.001f);
            currentPanelDistinguisher.CurrentPanelIs(keyboardPanel);
            // The target is the arrival marker's localPosition, read on each click, so moving that
            // marker in the scene changes where the keyboard ends up.
            objectMovementCtrl.Move2dObject(keyboardPanel, keyboardPanel_arrivalPos.GetComponent<RectTransform>().localPosition);
            StartCoroutine(EnableBoxCollider2D(keyboardPanel));
        }
    }

    public void OnClickSearchButton()
    {
        soundCtrl.ClickPlay();
        
        // The text comes from the InputField on textArea's parent and is used here only to refuse
        // an empty search.
        string searchword = textArea.transform.parent.GetComponent<InputField>().text;        
        if (searchword.Equals(string.Empty)) return;

        // Gives -1 when no option flag is set, 0 for normal and 1 for code search. For example,
        // after OnClickCodeSearchButton the value is 1.
        int searchOptionNum = -1;
        if(normalSearchButtonClicked)       searchOptionNum = 0;
        else if(codeSearchButtonClicked)
        {
            searchOptionNum = 1;
            // Code search resets the panel before the request: both flags are cleared and the
            // circle and search button are hidden, so another search needs a new option click. The
            // option panel that this shows is hidden again on the next line.
            InitializeSearchPanel();
        }

        searchOptionButtonPanel.SetActive(false);
        addItemSearchList.GetSearchList(searchOptionNum);

    }

    public void OnClickRemoveTextButton()
    {
        soundCtrl.ClickPlay();

        solidCircle.GetComponent<InputField>().text = string.Empty;
        typedText.text = string.Empty;
    }

    /// <summary>
    /// Receives the number of results, shows it with a language suffix, and treats zero as no
    /// results.
    /// </summary>
    public void GetSearchResultNum(int searchNum)
    {
        searchResult = searchNum.ToString();

        string txt = string.Empty;
        // Example: 12 with English gives "12 matches". The Korean suffix has no leading space, so
        // it joins the number directly.
        if (Application.systemLanguage.Equals(SystemLanguage.Korean)) txt = "개를 찾았습니다";
        else if (Application.systemLanguage.Equals(SystemLanguage.English)) txt = " matches";
        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified)) txt = " 火柴";
        else txt = " matches";

        searchResultNum.text = searchResult + txt;

        // Compared as text, so only a count of exactly zero takes this branch.
        if (searchResult.Equals("0"))
        {

            // Clears the listed items, shows the no-results alert with the given timing arguments,
            // and brings the option panel back so an option can be chosen again.
            addItemSearchList.DestroyItem();

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))         txt = "검색 결과가 없습니다.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))   txt = "No results";
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))  txt = "没有结果";
            else                                                                  txt = "No results";

            alertMessageCtrl.ShowAlertMessage(txt, 3.0f, 0.01f);

            searchOptionButtonPanel.SetActive(true);
        }
    }

    public void OnClickNormalSearchButton()
    {
        soundCtrl.ClickPlay();
        
        // The other flag is cleared before the early return, so a repeated click on the chosen
        // option changes nothing else.
        codeSearchButtonClicked = false;

        if (normalSearchButtonClicked) return;
        // The chosen label gets the highlight colour and the other label goes back to white.
        normalSearchButton.transform.FindChild("NormalSearchButtonText").GetComponent<Text>().color = new Color(0.2f, 0.6666667f, 1f, 1);
        normalSearchButtonClicked = true;
        codeSearchButton.transform.FindChild("CodeSearchButtonText").GetComponent<Text>().color = new Color(1, 1, 1, 1);

        // Turning the circle off before turning it on makes it restart even when it is already
        // showing, before expand is set again.
        if (solidCircle.activeSelf) solidCircle.SetActive(false);
            
        solidCircle.SetActive(true);
        solidCircle.GetComponent<Animator>().SetBool("expand", true);
        searchButton.SetActive(true);
    }

    public void OnClickCodeSearchButton()
    {
        soundCtrl.ClickPlay();

        normalSearchButtonClicked = false;

        if (codeSearchButtonClicked) return;
        // Mirrors the normal option: same highlight colour and same circle restart, with the roles
        // of the two labels and flags swapped.
        codeSearchButton.transform.FindChild("CodeSearchButtonText").GetComponent<Text>().color = new Color(0.2f, 0.6666667f, 1f, 1);
        codeSearchButtonClicked = true;
        normalSearchButton.transform.FindChild("NormalSearchButtonText").GetComponent<Text>().color = new Color(1, 1, 1, 1);

        if (solidCircle.activeSelf) solidCircle.SetActive(false);
            
        solidCircle.SetActive(true);
        solidCircle.GetComponent<Animator>().SetBool("expand", true);
        searchButton.SetActive(true);
    }

    /// <summary>
    /// Returns the panel to its first state: circle collapsed and hidden, search button hidden,
    /// option panel shown, both labels white and both flags cleared.
    /// </summary>
    private void InitializeSearchPanel()
    {

        solidCircle.GetComponent<Animator>().SetBool("expand", false);            
        solidCircle.SetActive(false);
        searchButton.SetActive(false);
        searchOptionButtonPanel.SetActive(true);

        normalSearchButton.transform.FindChild("NormalSearchButtonText").GetComponent<Text>().color = new Color(1, 1, 1, 1);
        codeSearchButton.transform.FindChild("CodeSearchButtonText").GetComponent<Text>().color = new Color(1, 1, 1, 1);

        normalSearchButtonClicked = false;
        codeSearchButtonClicked = false;
    }




    /// <summary>
    /// Turns off every BoxCollider under the panel. For colliders named Collider_L, _R, _T or _B,
    /// it also zeroes the counters on the parent's ColliderItem. That parent must carry a
    /// ColliderItem, or the access throws.
    /// </summary>
    private void DisableBoxCollider2D(GameObject _panel)
    {
        // GetComponentsInChildren skips inactive objects, so this has to run while the panel is
        // still active.
        BoxCollider[] closePanel_bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < closePanel_bcs.Length; i++)
        {
            closePanel_bcs[i].enabled = false;

            string name = closePanel_bcs[i].name;
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                closePanel_bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                closePanel_bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }

        }
    }


    /// <summary>
    /// If there is something hit the keyboard area continuously, 
    /// closeButton, settingsButton are unclickable...
    /// 
    /// "BoxCollider_Group" of the Settings panel
    /// "BoxCollider_Group" of the Search panel
    /// "BoxCollider_group" of the Product Info panel
    /// </summary>



    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // Nothing is enabled until a second has passed. The collider list is read after the wait,
        // so it reflects the panel as it is at that moment.
        yield return new WaitForSeconds(1);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        // Enables the first two colliders named EnableCollider_V or EnableCollider_H, in hierarchy
        // order, then stops looking.
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;

            if (name.Equals("EnableCollider_V") || name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;
                if (enableColliderNum.Equals(2)) break;
            }
        }

        for(int i=0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;
            // Edge colliders have their parent's counters zeroed and are switched off.
            if (name.Equals("Collider_L") || name.Equals("Collider_R") || name.Equals("Collider_T") || name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            // A collider whose object has a ColliderItem is enabled only when both counters equal
            // 2 at the moment it is visited. For example, H 2 and V 1 leaves it off. Counters
            // zeroed by an edge collider visited earlier count as 0. A collider without a
            // ColliderItem is enabled, including one switched off just above.
            if (bcs[i].transform.GetComponent<ColliderItem>() != null)            
            {
                if (!bcs[i].transform.GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].transform.GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                        bcs[i].enabled = false;

                else if (bcs[i].transform.GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].transform.GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                        bcs[i].enabled = true;
            }
            else bcs[i].enabled = true;
        } // for

    }

    /// <summary>
    /// Fills the labels and the circle's placeholder, found at TextArea/Placeholder, for Korean,
    /// English or Simplified Chinese. Any other language gets the English set.
    /// </summary>
    private void LanguageSet()
    {
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            searchText.text = "검색";
            searchNotificationText.text = "일반 검색 또는 코드 검색을 선택하세요.";
            solidCircle.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "검색어를 입력하세요.";
            normalSearchButtonText.text = "일반 검색";
            codeSearchButtonText.text = "코드 검색";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            searchText.text = "SEARCH";
            searchNotificationText.text = "Choose Normal Search or Code Search.";
            solidCircle.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "Search...";
            normalSearchButtonText.text = "Normal Search";
            codeSearchButtonText.text = "Code Search";
        }        
        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            searchText.text = "搜索";
            searchNotificationText.text = "选择正常搜索或代码搜索。";
            solidCircle.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "搜索...";
            normalSearchButtonText.text = " 正常搜索";
            codeSearchButtonText.text = "代码搜索";
        }
        else
        {
            searchText.text = "SEARCH";
            searchNotificationText.text = "Choose Normal Search or Code Search.";
            solidCircle.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "Search...";
            normalSearchButtonText.text = "Normal Search";
            codeSearchButtonText.text = "Code Search";
        }        
    }

}
