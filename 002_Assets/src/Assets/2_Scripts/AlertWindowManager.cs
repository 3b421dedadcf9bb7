/*
 * Runs two modal confirm/cancel dialogs: a regular alert window and a "screen only" variant whose
 * message defaults to an exit question. In Home-Scene, opening a dialog registers it with
 * CurrentPanelDistinguisher, and closing it makes the previous panel current again. Closing also
 * restarts that panel's colliders after a one-second coroutine, so the panel underneath becomes
 * interactive once more. Callers such as AndroidManager attach their own actions to the dialog
 * buttons after opening it, and the close handlers strip those runtime listeners again. Button and
 * message texts are localized once at Start from the system language.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AlertWindowManager : MonoBehaviour
{
    /// <summary>
    /// The regular dialog. Its message is supplied by each ShowAlertWindow call.
    /// </summary>
    [Header("Alert Window Panel")]
    public GameObject alertWindowPanel;
    public GameObject alertWindow;
    public GameObject alertMessage;
    public GameObject ButtonText_confirm;
    public GameObject ButtonText_cancel;

    /// <summary>
    /// The screen-only dialog. LanguageSet gives it a localized exit question at Start.
    /// </summary>
    [Header("Alert Window Panel Screen Only")]
    public GameObject alertWindowPanel_screenOnly;
    public GameObject alertWindow_so;
    public GameObject alertMessage_so;
    public GameObject ButtonText_confirm_so;
    public GameObject ButtonText_cancel_so;

    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public SoundCtrl soundCtrl;

    void Start()
    {
        LanguageSet();
    }

    /// <summary>
    /// Unlike ShowAlertWindow, this does not reset collider counters on the panel underneath. It
    /// only shows the dialog, registers it as the current panel in Home-Scene and overwrites the
    /// message.
    /// </summary>
    public void ShowAlertWindow_screenOnly(string _alertMessage)
    {
        alertWindowPanel_screenOnly.SetActive(true);
        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            currentPanelDistinguisher.CurrentPanelIs(alertWindowPanel_screenOnly);
        }
        alertMessage_so.GetComponent<Text>().text = _alertMessage;
        alertMessage_so.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        ButtonText_confirm_so.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        ButtonText_cancel_so.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
    }

    /// <summary>
    /// In Intro-Scene no click sound is played. In every scene the dialog is hidden and its runtime
    /// button listeners are removed.
    /// </summary>
    public void OnClickConfirmButton_screenOnly()
    {
        if (!SceneManager.GetActiveScene().name.Equals("Intro-Scene"))
        {
            soundCtrl.ClickPlay();
        }
        alertWindowPanel_screenOnly.SetActive(false);
        // RemoveAllListeners drops only listeners added at runtime. This keeps actions that
        // callers attached for one showing from piling up on later showings.
        ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonText_cancel_so.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();

        // Only Home-Scene tracks panels, so only there is focus returned to the previous panel and
        // its colliders restarted after one second. The message text is also cleared there, so the
        // next caller must supply the text.
        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            DisableBoxCollider2D(alertWindowPanel_screenOnly);

            GameObject _curPanel = currentPanelDistinguisher.previousPanel;
            currentPanelDistinguisher.CurrentPanelIs(_curPanel);
            StartCoroutine(EnableBoxCollider2D(_curPanel));
            alertMessage_so.GetComponent<Text>().text = string.Empty;
        }
    }
    /// <summary>
    /// Same steps as the confirm handler, so both buttons close the screen-only dialog in the same
    /// way. Any difference in outcome comes from listeners the caller attached.
    /// </summary>
    public void OnClickCancelButton_screenOnly()
    {
        if (!SceneManager.GetActiveScene().name.Equals("Intro-Scene"))
        {
            soundCtrl.ClickPlay();
        }
        alertWindowPanel_screenOnly.SetActive(false);
        ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonText_cancel_so.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();

        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            DisableBoxCollider2D(alertWindowPanel_screenOnly);

            GameObject _curPanel = currentPanelDistinguisher.previousPanel;
            currentPanelDistinguisher.CurrentPanelIs(_curPanel);
            StartCoroutine(EnableBoxCollider2D(_curPanel));
            alertMessage_so.GetComponent<Text>().text = string.Empty;
        }
    }

    /// <summary>
    /// In Home-Scene, the counters of the panel underneath are reset before the alert becomes
    /// current. Doing this afterwards would reset the alert panel instead, because currentPanel
    /// changes two lines later.
    /// </summary>
    public void ShowAlertWindow(string _alertMessage)
    {
        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            DisableBoxCollider2D(currentPanelDistinguisher.currentPanel);
        }

        alertWindowPanel.SetActive(true);
        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            currentPanelDistinguisher.CurrentPanelIs(alertWindowPanel);
        }
        alertMessage.GetComponent<Text>().text = _alertMessage;
        alertMessage.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        ButtonText_confirm.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        ButtonText_cancel.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
    }

    /// <summary>
    /// Clears the message in every scene. Runtime listeners are removed only in Home-Scene, whereas
    /// the cancel handler removes them in every scene.
    /// </summary>
    public void OnClickConfirmButton()
    {
        if (!SceneManager.GetActiveScene().name.Equals("Intro-Scene"))
        {
            soundCtrl.ClickPlay();
        }
        alertMessage.GetComponent<Text>().text = string.Empty;

        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            GameObject _curPanel = currentPanelDistinguisher.previousPanel;
            currentPanelDistinguisher.CurrentPanelIs(_curPanel);
            StartCoroutine(EnableBoxCollider2D(_curPanel));
            ButtonText_confirm.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
            ButtonText_cancel.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
        }
        alertWindowPanel.SetActive(false);
    }

    /// <summary>
    /// Returns focus to the previous panel in Home-Scene, then always clears the message, strips
    /// the runtime button listeners and hides the dialog.
    /// </summary>
    public void OnClickCancelButton()
    {
        if (!SceneManager.GetActiveScene().name.Equals("Intro-Scene"))
        {
            soundCtrl.ClickPlay();
        }

        if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            GameObject _curPanel = currentPanelDistinguisher.previousPanel;
            Debug.Log("이전 패널: " + _curPanel);
            currentPanelDistinguisher.CurrentPanelIs(_curPanel);
            StartCoroutine(EnableBoxCollider2D(_curPanel));
        }
        alertMessage.GetComponent<Text>().text = string.Empty;
        ButtonText_confirm.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonText_cancel.transform.parent.GetComponent<Button>().onClick.RemoveAllListeners();
        alertWindowPanel.SetActive(false);
    }

    /// <summary>
    /// Despite the name, no collider is disabled here. For each edge collider named
    /// Collider_L/R/T/B, the collidedNum_H and collidedNum_V counters on its parent's ColliderItem
    /// are set to 0. The parent must carry a ColliderItem.
    /// </summary>
    void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] _boxCollider = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < _boxCollider.Length; i++)
        {
            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("Collider_L")
                || colliderName.Equals("Collider_R")
                || colliderName.Equals("Collider_T")
                || colliderName.Equals("Collider_B"))
            {
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }
    /// <summary>
    /// After one second, enables the first two colliders named EnableCollider_V or EnableCollider_H
    /// and then stops that search. The second pass disables and zeroes every edge collider. A
    /// collider that has a ColliderItem and is named "ContenstItem" stays enabled only when both
    /// counters equal 2. Every other collider, including the edge colliders just switched off, ends
    /// the pass enabled through the final else.
    /// </summary>
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1f);
        BoxCollider[] _boxCollider = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for (int i = 0; i < _boxCollider.Length; i++)
        {
            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("EnableCollider_V")
                || colliderName.Equals("EnableCollider_H"))
            {
                _boxCollider[i].enabled = true;
                enableColliderNum++;
                // Stops the scan after two matches, so any further EnableCollider objects are left
                // unchanged by this pass.
                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }

        for (int i = 0; i < _boxCollider.Length; i++)
        {
            string colliderName = _boxCollider[i].name;
            if (colliderName.Equals("Collider_L")
                || colliderName.Equals("Collider_R")
                || colliderName.Equals("Collider_T")
                || colliderName.Equals("Collider_B"))
            {
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                _boxCollider[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                _boxCollider[i].enabled = false;
            }
            if (_boxCollider[i].GetComponent<ColliderItem>() != null
                && _boxCollider[i].name.Equals("ContenstItem"))
            {
                // Enabled only when both counters are exactly 2. For example, H=2 and V=1 takes
                // the first branch and disables the collider.
                if (!_boxCollider[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                    || !_boxCollider[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    _boxCollider[i].enabled = false;
                }
                else if (_boxCollider[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                        || _boxCollider[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    _boxCollider[i].enabled = true;
                }
            }
            else
            {
                _boxCollider[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Unlisted languages fall back to the English texts. In Viewer-Scene and cinema, the regular
    /// dialog's button texts are not set here and keep their scene values, while the screen-only
    /// texts are always set.
    /// </summary>
    void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                if (!SceneManager.GetActiveScene().name.Equals("Viewer-Scene")
                    && !SceneManager.GetActiveScene().name.Equals("cinema"))
                {
                    ButtonText_confirm.GetComponent<Text>().text = "확인";
                    ButtonText_cancel.GetComponent<Text>().text = "취소";
                }
                alertMessage_so.GetComponent<Text>().text = "VR 월드를 종료하시겠습니까?";
                ButtonText_confirm_so.GetComponent<Text>().text = "확인";
                ButtonText_cancel_so.GetComponent<Text>().text = "취소";
                break;
            case SystemLanguage.English:
                if (!SceneManager.GetActiveScene().name.Equals("Viewer-Scene")
                    && !SceneManager.GetActiveScene().name.Equals("cinema"))
                {
                    ButtonText_confirm.GetComponent<Text>().text = "OK";
                    ButtonText_cancel.GetComponent<Text>().text = "Cancel";
                }
                alertMessage_so.GetComponent<Text>().text = "Are you sure to exit VR World?";
                ButtonText_confirm_so.GetComponent<Text>().text = "OK";
                ButtonText_cancel_so.GetComponent<Text>().text = "Cancel";
                break;
            case SystemLanguage.Chinese:
                if (!SceneManager.GetActiveScene().name.Equals("Viewer-Scene")
                    && !SceneManager.GetActiveScene().name.Equals("cinema"))
                {
                    ButtonText_confirm.GetComponent<Text>().text = "行";
                    ButtonText_cancel.GetComponent<Text>().text = "取消";
                }
                alertMessage_so.GetComponent<Text>().text = "您确定要退出这个程序？";
                ButtonText_confirm_so.GetComponent<Text>().text = "行";
                ButtonText_cancel_so.GetComponent<Text>().text = "取消";
                break;
            default:
                if (!SceneManager.GetActiveScene().name.Equals("Viewer-Scene")
                    && !SceneManager.GetActiveScene().name.Equals("cinema"))
                {
                    ButtonText_confirm.GetComponent<Text>().text = "OK";
                    ButtonText_cancel.GetComponent<Text>().text = "Cancel";
                }
                alertMessage_so.GetComponent<Text>().text = "Are you sure to exit VR World?";
                ButtonText_confirm_so.GetComponent<Text>().text = "OK";
                ButtonText_cancel_so.GetComponent<Text>().text = "Cancel";
                break;
        }
    }
}
