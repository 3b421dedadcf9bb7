/*
 * Runs the sign-up screen. At start it sets its labels for the system language, and its button
 * handlers move between panels. It checks the email and password typed through a shared on-screen
 * keyboard. A confirm click runs local checks in a fixed order; each failure fills an alert text
 * and fades it in, and only a form that passes every check goes on to the server check. That check
 * waits until the WWWHelper singleton is free, claims it, posts the email, and handles the reply
 * in a callback: one marker in the reply shows an existing-address alert, the other stores the
 * credentials and moves to the additional-info panel. Every transition disables the colliders of
 * the panel being left and re-enables those of the target after a one-second delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Every public reference must be wired in the inspector. Start already reaches into
/// email_InputField and password_InputField, so those two must be set before the scene runs.
/// </summary>
public class RegisterManager : MonoBehaviour
{
    /// <summary>
    /// Panels this screen moves between. registerPanel is the one this component leaves on every
    /// transition, and its colliders are the ones disabled first.
    /// </summary>
    public GameObject startPanel;
    public GameObject termsOfUsePanel;
    public GameObject registerPanel;
    public GameObject additionalInfoPanel;
    public GameObject loginPanel;
    public GameObject findPasswordPanel;
    /// <summary>
    /// One keyboard panel serves all three input fields. The field it writes into is reassigned on
    /// each field click.
    /// </summary>
    public GameObject keyboardPanel_public;

    /// <summary>
    /// Labels written once by LanguageSet and not read anywhere else in this class.
    /// </summary>
    public Text registerText;
    public Text email_Text;
    public Text password_Text;
    public Text confirmPassword_Text;
    public Text button_findPassword;
    public Text text_confirm;
    public Text button_login;

    public InputField email_InputField;
    public InputField password_InputField;
    public InputField confirmPassword_InputField;

    /// <summary>
    /// Each alert object needs a Text component on the same GameObject. Validation writes the
    /// message there, and FadeOutAfterSetActive shows it and then fades it.
    /// </summary>
    public GameObject email_alertMessage;
    public GameObject password_alertMessage;

    public FadeInOut fadeInOut;
    /// <summary>
    /// Receives the email and password only after the server reply accepts the address.
    /// </summary>
    public PersonalInfoContainer personalInfoContainer;
    public SoundCtrl soundCtrl;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AlertMessageCtrl alertMessageCtrl;

    /// <summary>
    /// Assigned WWWHelper.Instance in EmailCheck rather than in Start, so it is only filled once a
    /// network check begins, unless it was set in the inspector.
    /// </summary>
    public WWWHelper helper;

    void Start()
    {
        // Runs once per component lifetime, so labels follow the system language at start and are
        // not refreshed afterwards.
        LanguageSet();
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 돌아가기 버튼 click 이벤트
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        // The colliders of the panel being left are switched off before the fade. The target's
        // colliders come back only after EnableBoxCollider2D's one-second wait.
        DisableBoxCollider2D(registerPanel);
        fadeInOut.CrossDissolve(registerPanel, termsOfUsePanel, 0.001f);

        // Recorded immediately, while the target panel's colliders are still waiting to be
        // re-enabled.
        currentPanelDistinguisher.CurrentPanelIs(termsOfUsePanel);

        StartCoroutine(EnableBoxCollider2D(termsOfUsePanel));
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 닫기 버튼 click 이벤트
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        fadeInOut.CrossDissolve(registerPanel, startPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(startPanel);

        StartCoroutine(EnableBoxCollider2D(startPanel));

        // Only the close path clears the fields. Going back, to login or to find-password keeps
        // what was typed.
        ClearInputFields();
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 회원 등록 화면의 InputField 초기화
    ////////////////////////////////////////////////////////////////////////////////////
    public void ClearInputFields()
    {
        email_InputField.text = string.Empty;
        password_InputField.text = string.Empty;
        confirmPassword_InputField.text = string.Empty;
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 입력한 회원 정보 저장 후 다음 정보 입력 화면으로 넘어가는지 확인
    ////////////////////////////////////////////////////////////////////////////////////
    void GetInputInfo()
    {
        // Checks run in this order and stop at the first failure, so each click shows one alert:
        // empty email, email lacking '@' or '.', empty password or confirmation, fewer than 7
        // characters, only letters or only digits, mismatch. Only a form that passes all six
        // reaches EmailCheck.
        if (email_InputField.text.Equals(string.Empty))
        {
            // Korean, English and Chinese each get their own text. Any other system language falls
            // back to the English string.
            string alertMessage_for_emptyEmail = string.Empty;

            // 이메일 String *****************************
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage_for_emptyEmail = "올바른 이메일 주소를 입력해주세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage_for_emptyEmail = "Invalid email address";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage_for_emptyEmail = "无效的邮件地址";
            }
            else // Default
            {
                alertMessage_for_emptyEmail = "Invalid email address";
            }
            // ... 이메일 String *****************************

            email_alertMessage.GetComponent<Text>().text = alertMessage_for_emptyEmail;

            // Starts a repeating alignment pass with a 0.001-second interval. SetAlignmentInvRpt
            // cancels itself once both alert texts read UpperCenter.
            InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

            // Shows the email alert and fades it out, passing 4.0 and 0.05 to FadeInOut.
            fadeInOut.FadeOutAfterSetActive(email_alertMessage, 4.0f, 0.05f);
        }
        else
        {
            // Used only by the later length and composition checks. Length counts UTF-16 chars, so
            // "abc1234" has length 7 and passes the length check.
            char[] passwordArr = password_InputField.text.ToCharArray();

            // Only presence is tested, not position or count. "a.b@" passes, while "user@mail"
            // fails for lacking a dot.
            if (!email_InputField.text.Contains("@") || !email_InputField.text.Contains("."))
            {
                string alertMessage_for_wrongEmail = string.Empty;

                // 이메일 String *****************************
                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                {
                    alertMessage_for_wrongEmail = "올바른 이메일 주소를 입력해주세요.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                {
                    alertMessage_for_wrongEmail = "Invalid email address";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                {
                    alertMessage_for_wrongEmail = "无效的邮件地址";
                }
                else // Default
                {
                    alertMessage_for_wrongEmail = "Invalid email address";
                }
                // ... 이메일 String *****************************

                email_alertMessage.GetComponent<Text>().text = alertMessage_for_wrongEmail;

                InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

                fadeInOut.FadeOutAfterSetActive(email_alertMessage, 4.0f, 0.05f);
            }
            else if (password_InputField.text.Equals(string.Empty) || confirmPassword_InputField.text.Equals(string.Empty))
            {
                string alertMessage_for_emptyPassword = string.Empty;

                // 비밀번호 String *****************************
                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                {
                    alertMessage_for_emptyPassword = "패스워드를 입력하세요.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                {
                    alertMessage_for_emptyPassword = "Enter the password.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                {
                    alertMessage_for_emptyPassword = "输入密码";
                }
                else // Default
                {
                    alertMessage_for_emptyPassword = "Enter the password.";
                }
                // ... 비밀번호 String *****************************

                password_alertMessage.GetComponent<Text>().text = alertMessage_for_emptyPassword;

                InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

                fadeInOut.FadeOutAfterSetActive(password_alertMessage, 4.0f, 0.05f);
            }
            else if (passwordArr.Length < 7)
            {
                string alertMessage_for_lessThan7 = string.Empty;

                // 비밀번호 String *****************************
                if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                {
                    alertMessage_for_lessThan7 = "패스워드는 7자 이상이어야 합니다.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.English))
                {
                    alertMessage_for_lessThan7 = "7 digits or characters required for creating password.";
                }
                else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                {
                    alertMessage_for_lessThan7 = "创建密码所需的7位数字或字符";
                }
                else // Default
                {
                    alertMessage_for_lessThan7 = "7 digits or characters required for creating password.";
                }
                // ... 비밀번호 String *****************************

                password_alertMessage.GetComponent<Text>().text = alertMessage_for_lessThan7;

                InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

                fadeInOut.FadeOutAfterSetActive(password_alertMessage, 4.0f, 0.05f);
            }
            else
            {
                // 영문으로만 구성되었는지 / 숫자로만 구성되었는지 판단하기 위한 지역변수
                int alphabetNum = 0;
                int digitNum = 0;

                // Counts ASCII letters and ASCII digits separately. Symbols, spaces and non-Latin
                // characters count toward neither total.
                for (int i = 0; i < passwordArr.Length; i++)
                {
                    if (passwordArr[i] >= 'A' && passwordArr[i] <= 'Z' || passwordArr[i] >= 'a' && passwordArr[i] <= 'z')
                    {
                        alphabetNum++;
                    }

                    if (passwordArr[i] >= '0' && passwordArr[i] <= '9')
                    {
                        digitNum++;
                    }
                }

                // Rejects only when every character is a letter or every character is a digit.
                // "abcdefg" gives alphabetNum 7, equal to Length, and fails; "abc!@#$" gives 3 and
                // 0, matches neither, and passes without any digit.
                if (alphabetNum.Equals(passwordArr.Length) || digitNum.Equals(passwordArr.Length))
                {
                    string alertMessage_for_numberOrAlphabet = string.Empty;

                    // 비밀번호 String *****************************
                    if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                    {
                        alertMessage_for_numberOrAlphabet = "패스워드는 숫자와 영문 조합이어야 합니다.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.English))
                    {
                        alertMessage_for_numberOrAlphabet = "Combination of digits and characters required for creating password.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                    {
                        alertMessage_for_numberOrAlphabet = "组合创建密码所需的数字和字符。";
                    }
                    else // Default
                    {
                        alertMessage_for_numberOrAlphabet = "Combination of digits and characters required for creating password.";
                    }
                    // ... 비밀번호 String *****************************

                    password_alertMessage.GetComponent<Text>().text = alertMessage_for_numberOrAlphabet;

                    InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

                    fadeInOut.FadeOutAfterSetActive(password_alertMessage, 4.0f, 0.05f);
                }
                else if (!password_InputField.text.Equals(confirmPassword_InputField.text))
                {
                    string alertMessage_for_differentPassword = string.Empty;

                    // 비밀번호 String *****************************
                    if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                    {
                        alertMessage_for_differentPassword = "패스워드가 서로 일치하지 않습니다.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.English))
                    {
                        alertMessage_for_differentPassword = "Passwords are not the same.";
                    }
                    else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                    {
                        alertMessage_for_differentPassword = "密码是不一样的";
                    }
                    else // Default
                    {
                        alertMessage_for_differentPassword = "Passwords are not the same.";
                    }
                    // ... 비밀번호 String *****************************

                    password_alertMessage.GetComponent<Text>().text = alertMessage_for_differentPassword;

                    InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

                    fadeInOut.FadeOutAfterSetActive(password_alertMessage, 4.0f, 0.05f);
                }
                else
                {
                    // Reached only when every local check has passed.
                    EmailCheck();
                }
            }
        }
    }

    /// <summary>
    /// Public entry point to the server step. With no connectivity it saves false under
    /// "network_connected" through Save and shows a general alert instead of contacting the server.
    /// </summary>
    public void EmailCheck()
    {
        // 네트워크 연결이 끊겨있을 경우
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string alert_message = string.Empty;

            // 알림 메시지 설정 - 네트워크 연결 끊김 *************
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alert_message = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alert_message = "No network connected.\nNetwork connection needs to be checked.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alert_message = "无网络连接。\n网络连接需要进行检查。";
            }
            else // Default
            {
                alert_message = "No network connected.\nNetwork connection needs to be checked.";
            }
            // ... 알림 메시지 설정 - 네트워크 연결 끊김 *************

            alertMessageCtrl.ShowAlertMessage(alert_message, 3, 0.01f);
        }
        else
        {
            // Fetched on each call, so the shared singleton instance is always the one used.
            helper = WWWHelper.Instance;
            // Polls every 0.01 seconds instead of posting at once, because the shared helper may
            // be busy. Polling continues until the busy flag is found false.
            InvokeRepeating("SimultaneousUse_emailCheck", 0.0f, 0.01f);
        }
    }

    /// <summary>
    /// Acts as a simple lock on the shared helper. When isUsingHelper is false it posts, raises the
    /// flag and cancels its own polling; OnHttpRequest_emailCheck lowers the flag after handling a
    /// reply.
    /// </summary>
    void SimultaneousUse_emailCheck()
    {
        // 서버를 다른 곳에서 사용 중이 아닐 경우
        if (helper.isUsingHelper.Equals(false))
        {
            UseWWWServer_emailCheck();

            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_emailCheck");
        }
    }

    void UseWWWServer_emailCheck()
    {
        // Form fields for the POST body; the only field sent is the typed email, under the key
        // "email".
        Dictionary<string, string> dic = new Dictionary<string, string>();

        string url = "http://www.bravirex.example/vrworld/member_join_mailcheck.php";

        dic.Add("email", email_InputField.text);

        // Subscribes before posting so the reply reaches OnHttpRequest_emailCheck.
        helper.OnHttpRequest += OnHttpRequest_emailCheck;
        // 100 is the id argument passed to post. OnHttpRequest_emailCheck receives an id but does
        // not test it.
        helper.post(100, url, dic);
    }

    /// <summary>
    /// Reads the reply by substring. The first marker shows the existing-address alert, and the
    /// second advances to additionalInfoPanel and stores the credentials. A reply containing
    /// neither marker changes nothing on screen.
    /// </summary>
    void OnHttpRequest_emailCheck(int id, WWW www)
    {
        if (www.error != null)
        {
            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);

        // The first marker is tested first, so a reply containing both markers is treated as an
        // existing address.
        if (www.text.Contains("중복"))
        {
            string alertMessage_for_exsitsEmail = string.Empty;

            // 이메일 String *****************************
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                alertMessage_for_exsitsEmail = "이미 가입한 이메일 주소입니다.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
            {
                alertMessage_for_exsitsEmail = "The email address already exists.";
            }
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                alertMessage_for_exsitsEmail = "电子邮件地址已存在。";
            }
            else // Default
            {
                alertMessage_for_exsitsEmail = "The email address already exists.";
            }
            // ... 이메일 String *****************************

            email_alertMessage.GetComponent<Text>().text = alertMessage_for_exsitsEmail;

            InvokeRepeating("SetAlignmentInvRpt", 0.0f, 0.001f);

            fadeInOut.FadeOutAfterSetActive(email_alertMessage, 4.0f, 0.05f);
        }
        else if (www.text.Contains("정상"))
        {
            DisableBoxCollider2D(registerPanel);
            // Same disable, cross-dissolve, record and delayed-enable sequence as the button
            // handlers, here triggered by the server reply.
            fadeInOut.CrossDissolve(registerPanel, additionalInfoPanel, 0.001f);

            currentPanelDistinguisher.CurrentPanelIs(additionalInfoPanel);

            StartCoroutine(EnableBoxCollider2D(additionalInfoPanel));

            // The credentials are copied only on this accepted path, taken from the fields as they
            // read when the reply arrives.
            personalInfoContainer.emailAddress = email_InputField.text;
            personalInfoContainer.password = password_InputField.text;
        }

        // Releases the helper for the next poller, after both the existing-address branch and the
        // accepted branch.
        helper.isUsingHelper = false;
    }

    /// <summary>
    /// Started by InvokeRepeating. It assigns UpperCenter to both alert texts, then cancels its own
    /// repeat once both read back as UpperCenter, which the assignment just above already satisfies
    /// on the same call.
    /// </summary>
    void SetAlignmentInvRpt()
    {
        email_alertMessage.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
        password_alertMessage.GetComponent<Text>().alignment = TextAnchor.UpperCenter;

        if (email_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.UpperCenter))
        {
            if (password_alertMessage.GetComponent<Text>().alignment.Equals(TextAnchor.UpperCenter))
            {
                CancelInvoke("SetAlignmentInvRpt");
            }
        }
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 이메일 주소 InputField를 클릭했을 경우
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickEmailInputField()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        // The keyboard fades in over the register panel rather than replacing it. registerPanel is
        // left as it is, apart from its colliders, which are switched off.
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        // Points the shared keyboard at the email field. Whichever field was clicked last is the
        // one the keyboard edits.
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = email_InputField;

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 비밀번호 InputField를 클릭했을 경우
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickPasswordInputField()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = password_InputField;

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 비밀번호(확인) InputField를 클릭했을 경우
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickConfirmPasswordInputField()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = confirmPassword_InputField;

        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 패스워드 찾기 버튼 click 이벤트
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickFindPasswordButton()
    {
        // Same transition sequence as the back button, with findPasswordPanel as the target.
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        fadeInOut.CrossDissolve(registerPanel, findPasswordPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(findPasswordPanel);

        StartCoroutine(EnableBoxCollider2D(findPasswordPanel));
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 확인 버튼 click 이벤트
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay();

        // Both the local validation and, when it passes, the server check start from here.
        GetInputInfo();
    }

    ////////////////////////////////////////////////////////////////////////////////////
    // 로그인 버튼 click 이벤트
    ////////////////////////////////////////////////////////////////////////////////////
    public void OnClickLoginButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(registerPanel);
        fadeInOut.CrossDissolve(registerPanel, loginPanel, 0.001f);

        currentPanelDistinguisher.CurrentPanelIs(loginPanel);

        StartCoroutine(EnableBoxCollider2D(loginPanel));
    }

    // 모든 BoxCollider 비활성화
    void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs;

        bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false;

            string bcName = bcs[i].name;

            // Names must match exactly. A renamed edge collider is still disabled, but its
            // parent's counters keep their old values.
            if (bcName.Equals("Collider_L") || bcName.Equals("Collider_R") || bcName.Equals("Collider_T") || bcName.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    // 다음 콜라이더만 활성화
    // 이 때 Collider_L, Collider_R, Collider_T, Collider_B를 비활성화한다.
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // Waits one second before touching the target panel. Colliders are collected after the
        // wait, so children that become active during that second are included.
        yield return new WaitForSeconds(1.0f);

        BoxCollider[] bcs;

        bcs = _panel.GetComponentsInChildren<BoxCollider>();
        // Turns on at most two colliders named EnableCollider_V or EnableCollider_H, stopping at
        // the second match in hierarchy order.
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string bcName = bcs[i].name;

            if (bcName.Equals("EnableCollider_V") || bcName.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;

                if (enableColliderNum.Equals(2))
                    break;
            }
        }

        // Second pass over the same array. Edge colliders get their parent's counters zeroed and
        // are disabled. Then a collider with its own ColliderItem is enabled only when both of its
        // counters are 2, and a collider without one is enabled.
        for (int i = 0; i < bcs.Length; i++)
        {
            string bcName = bcs[i].name;

            if (bcName.Equals("Collider_L") || bcName.Equals("Collider_R") || bcName.Equals("Collider_T") || bcName.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;

                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                // The first condition is false only when both counters equal 2, so the else-if is
                // reached only in that case. For example, H=2 and V=2 enables the collider, while
                // H=2 and V=1 disables it.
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
    /// Chooses Korean, English or Chinese from Application.systemLanguage and falls back to
    /// English. Placeholders are reached through TextArea/Placeholder under each input field, so
    /// that child layout must exist or FindChild yields null and the next call throws.
    /// </summary>
    void LanguageSet()
    {
        // 언어 설정
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))  // 한국어 일 경우
        {
            registerText.text = "신규 가입";
            email_Text.text = "이메일";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   예) user@mail.example";
            password_Text.text = "패스워드";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   영문, 숫자조합으로 7자 이상";
            confirmPassword_Text.text = "패스워드 확인";
            button_findPassword.text = "패스워드 찾기";
            text_confirm.text = "계속하기 (1/2)";
            button_login.text = "로그인";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))  // 영어 일 경우
        {
            registerText.text = "SIGN UP";
            email_Text.text = "Email";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g.) user@mail.example";
            password_Text.text = "Password";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   7 or more combination of alphabetical characters and digits";
            confirmPassword_Text.text = "Confirm password";
            button_findPassword.text = "Find Password";
            text_confirm.text = "Continue (1/2)";
            button_login.text = "Sign in";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))  // 중국어 일 경우
        {
            registerText.text = "注册";
            email_Text.text = "电子邮件";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   画报) user @mail.example";
            password_Text.text = "密码";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   7个或更多的字母和数字的组合";
            confirmPassword_Text.text = "确认密码";
            button_findPassword.text = "查找密码";
            text_confirm.text = "继续(1/2)";
            button_login.text = "签到";
        }
        else // Default 영어
        {
            registerText.text = "SIGN UP";
            email_Text.text = "Email";
            email_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   e.g.) user@mail.example";
            password_Text.text = "Password";
            password_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   7 or more combination of alphabetical characters and digits";
            confirmPassword_Text.text = "Confirm password";
            button_findPassword.text = "Find Password";
            text_confirm.text = "Continue (1/2)";
            button_login.text = "Sign in";
        }
    }

}
