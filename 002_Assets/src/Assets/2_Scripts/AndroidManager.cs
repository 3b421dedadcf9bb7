/*
 * Watches for the Android back key on the main panel and asks through the shared alert window
 * whether to quit. Polling starts at Start unless the stored "isGearVR" flag is set. It stops when
 * the quit dialog opens and resumes only if the user cancels, which calls OnClickBackButton again.
 * Other screens can pause and resume the polling through the two public methods.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AndroidManager : MonoBehaviour {

    public AlertWindowManager alertWindowManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Set to 1 when a back press is accepted, so a second press before ShowQuitNotification resets
    /// it to 0 is ignored.
    /// </summary>
    private int escapeNum = 0;

    void Start()
    {
        if (!Load.LoadBool("isGearVR")) {
            OnClickBackButton();
        }
    }

    void OnClickBackButton()
    {
        Debug.Log("onclickback");
        // Polls every 0.01 s instead of using Update, so the watch can be switched on and off with
        // CancelInvoke.
        InvokeRepeating("BackButtonUpdate", 0f, 0.01f);
    }

    void BackButtonUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && escapeNum.Equals(0))
        {
            Debug.Log("escape button");
            // Escape is ignored on every panel except MainPanel. The polling also stops before the
            // dialog opens, so the dialog cannot be opened twice.
            if (currentPanelDistinguisher.currentPanelName.Equals("MainPanel"))
            {
                escapeNum += 1;
                Debug.Log("동작!");
                CancelInvoke("BackButtonUpdate");
                ShowQuitNotification();
            }
        }
    }

    public void EnableQuitButtonOnAndroid()
    {
        CancelInvoke("BackButtonUpdate");
        // Cancelling before re-scheduling keeps at most one BackButtonUpdate schedule active.
        InvokeRepeating("BackButtonUpdate", 0f, 0.01f);
    }

    public void DisableQuitButtonOnAndroid()
    {
        CancelInvoke("BackButtonUpdate");
    }

    void ShowQuitNotification()
    {
        Debug.Log("show quit notification button");
        escapeNum = 0;
        soundCtrl.ClickPlay();

        string alertMessage = string.Empty;

        // Korean, English and Chinese get their own text, and every other language gets the
        // English one.
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            alertMessage = "VR월드를 종료하시겠습니까?";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            alertMessage = "Are you sure to exit VR World?";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
        {
            alertMessage = "您确定要退出吗？";
        }
        else
        {
            alertMessage = "Are you sure to exit VR World?";
        }

        // The listeners are added after ShowAlertWindow. AlertWindowManager's close handlers
        // remove them again, so each dialog showing carries exactly one quit action and one resume
        // action.
        alertWindowManager.ShowAlertWindow(alertMessage);
        alertWindowManager.ButtonText_confirm.transform.parent.GetComponent<Button>().onClick.AddListener(QuitOnAndroid);
        alertWindowManager.ButtonText_cancel.transform.parent.GetComponent<Button>().onClick.AddListener(OnClickBackButton);
    }

    void QuitOnAndroid()
    {
        Application.Quit();
    }
}
