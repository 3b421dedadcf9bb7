/*
 * Runs the in-VR change-password panel: it sets its labels once from the system language, sends
 * field clicks to the shared VR keyboard, and switches to the other panels. When the user
 * confirms, the three fields are checked in order, then LogIn re-checks the current password
 * against the server with the stored email. Only a reply with the success marker leads on to
 * ChangePassword, which posts the whole stored member profile with the new password. Both requests
 * poll every 0.01 s until the shared WWWHelper's isUsingHelper flag is false, claim it, and leave
 * the response handlers to clear it. Each panel switch disables the leaving panel's colliders,
 * fades, records the new current panel, clears the fields and re-enables the arriving panel's
 * colliders one second later. Member IDs listed as beta accounts are blocked from the password
 * fields and from confirming.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ChangePasswordManager : MonoBehaviour
{
    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject settingsPanel;
    public GameObject backgroundPanel;
    public GameObject myInfoPanel;
    public GameObject deleteAccountPanel;
    public GameObject changePasswordPanel;
    /// <summary>
    /// Shared keyboard panel; each password-field handler points its
    /// VRKeyBoard_Ctrl.KeyBoardInputField at one InputField, so typed keys land in whichever field
    /// was clicked last.
    /// </summary>
    public GameObject keyboardPanel_public;

    public Text changePasswordText;
    public Text currentPassword_Text;
    public Text newPassword_Text;
    public Text confirmNewPassword_Text;
    public Text button_deleteAccount;
    public Text text_confirm;
    public Text button_myInfo;

    /// <summary>
    /// Its BoxCollider is switched off whenever the keyboard opens from this panel; this class
    /// never switches it back on.
    /// </summary>
    public GameObject upperCursorOnOffButton;
    /// <summary>
    /// Reset to local position (0, 245, 0) by MoveText2OriginalPos whenever this panel is closed or
    /// left through Back.
    /// </summary>
    public GameObject myInfoText;
    public GameObject currentPassword_InputField;
    public GameObject newPassword_InputField;
    public GameObject confirmNewPassword_InputField;

    public HomeManager homeManager;
    public VR_HomeManager vr_homeManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public LoadingImgCtrl loadingImgCtrl;
    public AlertMessageCtrl alertMessageCtrl;
    public SoundCtrl soundCtrl;
    public MyInfoManager myInfoManager;

    /// <summary>
    /// Reassigned from WWWHelper.Instance at the start of LogIn and ChangePassword; its
    /// isUsingHelper flag is the lock that both request chains wait on.
    /// </summary>
    public WWWHelper helper;

    /// <summary>
    /// Labels are set once at startup, so a language change while running is not reflected until
    /// the component starts again.
    /// </summary>
    private void Start()
    {
        LanguageSet();
    }
    
    /// <summary>
    /// Returns to the main panel. The main panel is activated and its alpha forced to 1 before this
    /// panel fades out, so it is already visible underneath during the fade.
    /// </summary>
    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        backgroundPanel.SetActive(false);
        mainPanel.SetActive(true);
        mainPanel.GetComponent<CanvasGroup>().alpha = 1;

        // Colliders are disabled before the fade starts so that buttons on the leaving panel
        // cannot be triggered while it disappears.
        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.FadeOut(changePasswordPanel, 0.001f);

        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(mainPanel);

        // Clearing here stops typed passwords from still showing the next time the panel opens.
        InitializeInputFields();

        // The destination panel's colliders come back only after the coroutine's one-second wait.
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    /// <summary>
    /// Same steps as closing, except it cross-dissolves into the settings panel and registers that
    /// panel as current; the main panel is still activated at full alpha behind it.
    /// </summary>
    public void OnClickBackButton() 
    {
        soundCtrl.ClickPlay();

        backgroundPanel.SetActive(false);
        mainPanel.SetActive(true);
        mainPanel.GetComponent<CanvasGroup>().alpha = 1;

        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.CrossDissolve(changePasswordPanel, settingsPanel, 0.001f);

        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(settingsPanel);

        InitializeInputFields();

        StartCoroutine(EnableBoxCollider2D(settingsPanel));
    }

    private void MoveText2OriginalPos()
    {
        myInfoText.GetComponent<RectTransform>().localPosition = new Vector3(0f, 245f, 0f);
    }

    /// <summary>
    /// Opens the keyboard for the current-password field. First the stored member_id is compared
    /// against each entry of the stored betaMember_id array; on a match a 3 s alert appears and the
    /// method returns before any panel or collider changes. An empty array blocks nobody.
    /// </summary>
    public void OnClickCurrentPasswordInputField() 
    {
        soundCtrl.ClickPlay();

        string[] betaMembers = Load.LoadStringArray("betaMember_id");
        for (int i=0; i<betaMembers.Length; i++)
        {
            if (Load.LoadString("member_id").Equals(betaMembers[i]))
            {
                string message = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        message = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        message = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        message = "不适用于测试版帐户。";
                        break;
                    default: // English
                        message = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
                return;
            }
        }

        // Order for opening the keyboard: freeze this panel's colliders, fade the keyboard in,
        // mark it as the current panel, bind the target field, then re-enable the keyboard's
        // colliders after a second.
        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = currentPassword_InputField.GetComponent<InputField>();

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Same beta check and keyboard opening as the current-password handler, but binds the keyboard
    /// to the new-password field.
    /// </summary>
    public void OnClickNewPasswordInputField() 
    {
        soundCtrl.ClickPlay();

        string[] betaMembers = Load.LoadStringArray("betaMember_id");
        for (int i=0; i<betaMembers.Length; i++)
        {
            if (Load.LoadString("member_id").Equals(betaMembers[i]))
            {
                string message = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        message = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        message = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        message = "不适用于测试版帐户。";
                        break;
                    default: // English
                        message = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
                return;
            }
        }

        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = newPassword_InputField.GetComponent<InputField>();

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Same beta check and keyboard opening again, with the keyboard bound to the confirmation
    /// field.
    /// </summary>
    public void OnClickConfirmNewPasswordInputField()
    {
        soundCtrl.ClickPlay();

        string[] betaMembers = Load.LoadStringArray("betaMember_id");
        for (int i=0; i<betaMembers.Length; i++)
        {
            if (Load.LoadString("member_id").Equals(betaMembers[i]))
            {
                string message = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        message = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        message = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        message = "不适用于测试版帐户。";
                        break;
                    default: // English
                        message = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
                return;
            }
        }

        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);

        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = confirmNewPassword_InputField.GetComponent<InputField>();

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Switches to the delete-account panel. Unlike the field and confirm handlers, there is no
    /// beta-account check on this path.
    /// </summary>
    public void OnClickDeleteAccountButton() 
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(changePasswordPanel);
        fadeInOut.CrossDissolve(changePasswordPanel, deleteAccountPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(deleteAccountPanel);

        InitializeInputFields();

        StartCoroutine(EnableBoxCollider2D(deleteAccountPanel));
    }

    /// <summary>
    /// Checks run in a fixed order, and the first one that fails shows a 3 s alert and ends the
    /// method: beta account, empty current password, empty new password, empty confirmation, then
    /// mismatch. Only when all pass does LogIn start. For example, current "a", new "b" and
    /// confirmation "c" get through every emptiness check and stop at the mismatch alert.
    /// </summary>
    public void OnClickConfirmButton() 
    {
        soundCtrl.ClickPlay();

        string[] betaMembers = Load.LoadStringArray("betaMember_id");
        for (int i=0; i<betaMembers.Length; i++)
        {
            if (Load.LoadString("member_id").Equals(betaMembers[i]))
            {
                string message = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        message = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        message = "Not available for beta account.";
                        break;
                    case SystemLanguage.ChineseSimplified:
                        message = "不适用于测试版帐户。";
                        break;
                    default: // English
                        message = "Not available for beta account.";
                        break;
                }

                alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
                return;
            }
        }

        // Equals(string.Empty) is true only for a zero-length string, so a field holding only
        // spaces counts as filled.
        if (currentPassword_InputField.GetComponent<InputField>().text.Equals(string.Empty))
        {
            Debug.Log("현재 패스워드를 입력하세요.");
            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "현재 패스워드를 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Input your current password.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "输入您的当前密码。";
            }
            else
            {
                message = "Input your current password.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
        else if (newPassword_InputField.GetComponent<InputField>().text.Equals(string.Empty))
        {
            Debug.Log("변경할 패스워드를 입력하세요.");
            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "변경할 패스워드를 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Input your new password.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "输入您的新密码。";
            }
            else
            {
                message = "Input your new password.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
        else if (confirmNewPassword_InputField.GetComponent<InputField>().text.Equals(string.Empty))
        {
            Debug.Log("변경할 패스워드를 입력하세요.");
            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "변경할 패스워드를 입력하세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Input your new password.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "输入您的新密码。";
            }
            else
            {
                message = "Input your new password.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
        else if (confirmNewPassword_InputField.GetComponent<InputField>().text.Equals(newPassword_InputField.GetComponent<InputField>().text).Equals(false))
        {
            Debug.Log("변경할 패스워드가 서로 일치하지 않습니다.");
            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "변경할 패스워드가 서로 일치하지 않습니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Passwords are different.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "密码是不同的。";
            }
            else
            {
                message = "Passwords are different.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
        else
        {
            LogIn();
        }
    }

    /// <summary>
    /// GetMemberInfo is called before the cross-dissolve, so loading the member data begins while
    /// the info panel fades in.
    /// </summary>
    public void OnClickMyInfoButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(changePasswordPanel);

        myInfoManager.GetMemberInfo();

        fadeInOut.CrossDissolve(changePasswordPanel, myInfoPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(myInfoPanel);

        InitializeInputFields();

        StartCoroutine(EnableBoxCollider2D(myInfoPanel));
    }

    /// <summary>
    /// First step of a password change: it checks the current password by posting a login. With no
    /// reachability it stores network_connected = false, shows an alert and returns without
    /// starting the spinner. Otherwise the spinner starts and keeps turning until a response
    /// handler cancels it.
    /// </summary>
    public void LogIn()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "无网络连接。\n网络连接需要进行检查。";
            }
            else
            {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);

            return;
        }

        helper = WWWHelper.Instance;

        loadingImgCtrl.RotateLoadingImg();

        // Polling starts with no delay and repeats every 0.01 s until SimultaneousUse_logIn finds
        // the helper free.
        InvokeRepeating("SimultaneousUse_logIn", 0f, 0.01f);
    }

    /// <summary>
    /// Runs on the main thread like every Unity invoke. When the flag is false it sends the
    /// request, sets the flag, and cancels its own repetition, so the login is posted once.
    /// </summary>
    private void SimultaneousUse_logIn()
    {
        if (helper.isUsingHelper.Equals(false))
        {
            UseWWWServer_logIn();

            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_logIn");
        }
    }

    /// <summary>
    /// The login uses the email saved in local storage and the text typed as the current password.
    /// OnHttpRequest_logIn is attached to the helper's OnHttpRequest event before post is called
    /// with request id 100.
    /// </summary>
    private void UseWWWServer_logIn()
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>();
        string url = "https://www.vrservice.example/vrworld/member_login.php";

        parameters.Add("email", Load.LoadString("email"));
        parameters.Add("password", currentPassword_InputField.GetComponent<InputField>().text);

        helper.OnHttpRequest += OnHttpRequest_logIn;
        helper.post(100, url, parameters);
    }

    /// <summary>
    /// A transport error stops the spinner and returns straight away. Otherwise the flag is
    /// released before the body is searched for the server's Korean markers: the success marker
    /// leads on to ChangePassword with the spinner still turning, and the wrong-password marker
    /// stops the spinner and shows an alert.
    /// </summary>
    private void OnHttpRequest_logIn(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();
            Debug.Log("[Error] " + www.error);
            return;
        }

        string str = www.text;

        Debug.Log(www.text);

        helper.isUsingHelper = false;

        if (str.Contains("성공"))
        {
            ChangePassword();
        }
        else if (str.Contains("비밀번호 다름"))
        {
            Debug.Log("현재 비밀번호가 일치하지 않습니다.");

            loadingImgCtrl.CancelRotating();

            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "현재 비밀번호가 일치하지 않습니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Current password is not correct.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "当前密码不正确。";
            }
            else
            {
                message = "Current password is not correct.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
    }

    /// <summary>
    /// Second step, reached from the login handler once the server has accepted the current
    /// password. The reachability check is repeated here and cancels the spinner left running by
    /// LogIn; on success the spinner is left to the final handler.
    /// </summary>
    public void ChangePassword()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            loadingImgCtrl.CancelRotating();

            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "无网络连接。\n网络连接需要进行检查。";
            }
            else
            {
                message = "No network connected.\nNetwork connection needs to be checked.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);

            return;
        }

        helper = WWWHelper.Instance;

        // Same 0.01 s polling on the shared flag as LogIn, since the helper was just released by
        // the login handler.
        InvokeRepeating("SimultaneousUse_changePassword", 0f, 0.01f);
    }

    /// <summary>
    /// Sends once when the helper is free, claims the flag and stops its own polling, in the same
    /// way as SimultaneousUse_logIn.
    /// </summary>
    private void SimultaneousUse_changePassword()
    {
        if (helper.isUsingHelper.Equals(false))
        {
            UseWWWServer_changePassword();

            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_changePassword");
        }
    }

    /// <summary>
    /// The edit request sends the full member record: every field comes from local storage except
    /// password, which is taken from the new-password field. The server therefore receives the
    /// stored name, phone, birth, gender and job together with the new password.
    /// </summary>
    private void UseWWWServer_changePassword()
    {
        string url = "https://www.vrservice.example/vrworld/member_edit.php";
        Dictionary<string, string> parameters = new Dictionary<string, string>();

        parameters.Add("member_id", Load.LoadString("member_id"));
        parameters.Add("email", Load.LoadString("email"));
        parameters.Add("name", Load.LoadString("name"));
        parameters.Add("password", newPassword_InputField.GetComponent<InputField>().text);
        parameters.Add("phone", Load.LoadString("phone"));
        parameters.Add("birth", Load.LoadString("birth"));
        parameters.Add("gender", Load.LoadString("gender"));
        parameters.Add("job", Load.LoadString("job"));

        helper.OnHttpRequest += OnHttpRequest_changePassword;
        helper.post(100, url, parameters);
    }

    /// <summary>
    /// On a transport error it logs, stops the spinner and returns. Any received body releases the
    /// flag and stops the spinner before the text is checked, so success and failure both end with
    /// the spinner hidden.
    /// </summary>
    private void OnHttpRequest_changePassword(int id, WWW www)
    {
        if (www.error != null)
        {
            Debug.Log("[Error] " + www.error);

            loadingImgCtrl.CancelRotating();

            return;
        }

        string str = www.text;

        Debug.Log(www.text);

        helper.isUsingHelper = false;

        loadingImgCtrl.CancelRotating();

        // Success is decided only by whether the reply body contains the Korean "changed" marker;
        // any other body goes to the failure alert.
        if (www.text.Contains("변경되었습니다"))
        {
            Debug.Log("비밀번호가 변경되었습니다.");

            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "비밀번호가 변경되었습니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Password has been changed.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "密码已被更改。";
            }
            else
            {
                message = "Password has been changed.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);

            // The new password must be saved before InitializeInputFields runs, because the save
            // reads the field text that the next line clears.
            Save.SaveString("password", newPassword_InputField.GetComponent<InputField>().text);
            InitializeInputFields();
        }
        else
        {
            Debug.Log("변경 실패.");

            string message = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                message = "변경 실패";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                message = "Failed to change password.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
            {
                message = "无法更改密码。";
            }
            else
            {
                message = "Failed to change password.";
            }
            alertMessageCtrl.ShowAlertMessage(message, 3f, 0.01f);
        }
    }

    /// <summary>
    /// Empties all three password fields. It is called on every exit from this panel and after a
    /// successful change.
    /// </summary>
    private void InitializeInputFields()
    {
        currentPassword_InputField.GetComponent<InputField>().text = string.Empty;
        newPassword_InputField.GetComponent<InputField>().text = string.Empty;
        confirmNewPassword_InputField.GetComponent<InputField>().text = string.Empty;
    }
    
    /// <summary>
    /// Disables every BoxCollider under the panel that GetComponentsInChildren returns. Edge
    /// colliders named Collider_L, _R, _T or _B also zero the horizontal and vertical counters of
    /// the ColliderItem on their parent, which must have one.
    /// </summary>
    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs_changePasswordPanel = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < bcs_changePasswordPanel.Length; i++)
        {
            bcs_changePasswordPanel[i].enabled = false;

            string objName = bcs_changePasswordPanel[i].name;
            if (objName.Equals("Collider_L") || objName.Equals("Collider_R") || objName.Equals("Collider_T") || objName.Equals("Collider_B"))
            {
                bcs_changePasswordPanel[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs_changePasswordPanel[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Waits one second, then enables at most two colliders named EnableCollider_V or
    /// EnableCollider_H and stops the first pass after the second one. The second pass zeroes the
    /// counters of edge colliders' parents and disables the edge colliders.
    /// </summary>
    private IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1f);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string objName = bcs[i].name;
            if (objName.Equals("EnableCollider_V") || objName.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;
                
                if (enableColliderNum.Equals(2))
                    break;
            }
        }

        for (int i = 0; i < bcs.Length; i++)
        {
            string objName = bcs[i].name;
            if (objName.Equals("Collider_L") || objName.Equals("Collider_R") || objName.Equals("Collider_T") || objName.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }
            
            // The first condition is true unless both counters equal 2, so an item with a
            // ColliderItem ends enabled only when H and V are both 2. For example, H=2 and V=1
            // disables it, while H=2 and V=2 enables it. A collider without a ColliderItem of its
            // own is enabled.
            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                if (!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = true;
                }
            }
            else
            {
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Korean, English and Simplified Chinese each get their own labels, and every other system
    /// language falls back to the English set.
    /// </summary>
    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                changePasswordText.text = "패스워드 변경";
                currentPassword_Text.text = "현재 패스워드";
                newPassword_Text.text = "새로운 패스워드";
                confirmNewPassword_Text.text = "새로운 패스워드 확인";
                button_deleteAccount.text = "회원탈퇴";
                text_confirm.text = "변경하기";
                button_myInfo.text = "내 정보";
                break;

            case SystemLanguage.English:
                changePasswordText.text = "CHANGE PASSWORD";
                currentPassword_Text.text = "Current Password";
                newPassword_Text.text = "New Password";
                confirmNewPassword_Text.text = "Confirm New Password";
                button_deleteAccount.text = "Delete Account";
                text_confirm.text = "Change password";
                button_myInfo.text = "MY";
                break;

            case SystemLanguage.ChineseSimplified:
                changePasswordText.text = "修改密码";
                currentPassword_Text.text = "当前密码";
                newPassword_Text.text = "新密码";
                confirmNewPassword_Text.text = "确认新密码";
                button_deleteAccount.text = "删除帐户";
                text_confirm.text = "更改密码";
                button_myInfo.text = "我的信息";
                break;

            default: // English
                changePasswordText.text = "CHANGE PASSWORD";
                currentPassword_Text.text = "Current Password";
                newPassword_Text.text = "New Password";
                confirmNewPassword_Text.text = "Confirm New Password";
                button_deleteAccount.text = "Delete Account";
                text_confirm.text = "Change password";
                button_myInfo.text = "MY";
                break;
        }
    }
}
