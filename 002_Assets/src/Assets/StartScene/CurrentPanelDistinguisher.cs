/*
 * Keeps a one-step history of the shown panel: a current panel and a previous panel, each with its
 * name. Other components report every switch through CurrentPanelIs. In the Home-Scene, Start
 * fills both slots with the main panel; in any other scene they keep their Inspector values until
 * the first switch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class CurrentPanelDistinguisher : MonoBehaviour
{
    public GameObject currentPanel;
    public string currentPanelName;

    public GameObject previousPanel;
    public string previousPanelName;

    /// <summary>
    /// Of the panel references below, only mainPanel is read by this class.
    /// </summary>
    [Header("Start Scene")]

    public GameObject startPanel;
    public GameObject termsOfUsePanel;
    public GameObject registerPanel;
    public GameObject additionalInfoPanel;
    public GameObject cardInfoPanel_StartScene;
    public GameObject loginPanel;
    public GameObject findPasswordPanel;
    public GameObject jobPanel_startScene;
    public GameObject creditPanel;
    public GameObject alertWindowPanel_startScene;
    public GameObject keyboardPanel_startScene;

    [Header("Home Scene")]

    public GameObject mainPanel;
    public GameObject helpPanel;
    public GameObject curationPanel;
    public GameObject settingsPanel;
    public GameObject myInfoPanel;
    public GameObject jobPanel;
    public GameObject cardInfoPanel;
    public GameObject deleteAccountPanel;
    public GameObject changePasswordPanel;
    public GameObject purchaseListPanel;
    public GameObject appSettingsPanel;
    public GameObject termsOfUsePanel_appInfo;
    public GameObject memberInfoPanel;
    public GameObject customerServicePanel;
    public GameObject addQuestionPanel;
    public GameObject qnaListPanel;
    public GameObject searchPanel;
    public GameObject keyboardPanel;
    public GameObject filterPanel;
    public GameObject contentsDetailPanel;
    public GameObject reviewNAnswerDetailPanel;
    public GameObject addReviewPanel;
    public GameObject cardInfoPanel_contentsDetail;
    public GameObject contentsProviderPanel;
    public GameObject screenShotPanel;
    public GameObject keyboardPanel_public;
    public GameObject numberKeyboardPanel_public;
    public GameObject alertWindowPanel;

    public GameObject menuTouchPanel;
    public GameObject alertWindowPanel_screenOnly;

    void Start()
    {
        // The check compares the active scene's name exactly, so only a scene named Home-Scene
        // starts from the main panel.
        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            InitializeCurrentPanel();
        }

    }
    private void InitializeCurrentPanel()
    {
        previousPanel = mainPanel;
        previousPanelName = mainPanel.name;
        currentPanel = mainPanel;
        currentPanelName = mainPanel.name;
    }

    // panel change의 previous, current panel 관리
    public void CurrentPanelIs(GameObject _currentPanel)
    {
        // The old current panel moves to previous before the new one is stored. Reporting main and
        // then curation leaves previous as main and current as curation, and reporting the same
        // panel twice makes both slots equal. The argument must not be null, because its name is
        // read.
        previousPanel = currentPanel;
        previousPanelName = currentPanelName;

        currentPanel = _currentPanel;
        currentPanelName = _currentPanel.name;

        Debug.Log("previous: " + previousPanelName + ", current: " + currentPanelName);
    }
}
