/*
 * Lets the user type a question and post it to the customer-service server, then returns to the
 * customer-service panel. A confirm click checks for empty text and network reachability before
 * polling the shared WWWHelper until its isUsingHelper flag is clear. It then claims that flag and
 * posts the question, and the response callback either keeps the panel open with an error alert or
 * clears it and fades back. Panel switches always disable one panel's BoxColliders first and
 * re-enable the target panel's colliders through a delayed coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AddQuestionManager : MonoBehaviour {
    public FadeInOut fadeInOut;
    public GameObject customerServicePanel;
    public GameObject addQuestionPanel;
    public GameObject keyboardPanel_public;

    public InputField addQuestion_InputField;
    public Text characterLenghText;

    public Text addQuestionText;
    public Text text_confirm;

    public GameObject upperCursorOnOffButton;

    public string contents_id;

    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public ObjectMovementCtrl objectMovementCtrl;
    public ModeChange modeChange;
    public AlertMessageCtrl alertMessageCtrl;
    public LoadingImgCtrl loadingImgCtrl;
    public SoundCtrl soundCtrl;
    public AddItemQnAList addItemQnAList;

    public WWWHelper helper;

    /// <summary>
    /// Passed as the speed argument to every FadeIn and FadeOut call in this class.
    /// </summary>
    float fadeSpeed = 0.001f;

    // Use this for initialization
    void Start () {
        // Labels are set once at start from the system language, so a language change while
        // running is not reflected.
        LanguageSet();
    }

    public void ClearInputField()
    {
        addQuestion_InputField.text = string.Empty;
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        ClearInputField();

        // The leaving panel's colliders are turned off before its fade starts, and the
        // customer-service panel's colliders come back only after the coroutine's one-second wait.
        DisableBoxCollider2D(addQuestionPanel);
        fadeInOut.FadeOut(addQuestionPanel, fadeSpeed);

        currentPanelDistinguisher.CurrentPanelIs(customerServicePanel);
        StartCoroutine(EnableBoxCollider2D(customerServicePanel));
    }

    public void OnValueChangedAddQuestion_InputField()
    {
        // Only the label uses the 100; for example, 42 typed characters show as 42 followed by " /
        // 100" and a Korean suffix. This method does not trim or block longer input.
        characterLenghText.text = addQuestion_InputField.text.Length.ToString() + " / 100자";
    }

    public void OnClickAddQuestionInputField()
    {
        soundCtrl.ClickPlay();

        // Only in VR mode does a click open the shared on-screen keyboard. In any other mode the
        // click just plays the sound.
        if (modeChange.curState.Equals("VR"))
        {
            DisableBoxCollider2D(addQuestionPanel);

            fadeInOut.FadeIn(keyboardPanel_public, fadeSpeed);

            currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
            // Hands this input field to the keyboard, so keys typed there land in the question
            // text.
            keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = addQuestion_InputField;

            StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));

            // The upper cursor button stays unclickable while the keyboard is shown; nothing in
            // this class turns it back on.
            upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay();

        // An empty question never reaches the network path, and the user gets a localized prompt
        // instead.
        if (addQuestion_InputField.text.Length.Equals(0))
        {
            string m = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                m = "내용을 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                m = "Input your question.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                m = "输入你的问题。";
            else
                m = "Input your question.";
            alertMessageCtrl.ShowAlertMessage(m, 3f, 0.01f);
        }
        else
        {
            AddQuestion();
        }
    }

    public void AddQuestion()
    {
        // When the device reports no reachability, the failed state is saved under
        // "network_connected" and nothing is sent.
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

            // 로딩 중 표시
            loadingImgCtrl.RotateLoadingImg();
            
            // Polls every 0.01 s instead of posting at once, because another component may be
            // holding the shared helper.
            InvokeRepeating("SimultaneousUse_questionAdd", 0f, 0.01f);
        }
    }

    void SimultaneousUse_questionAdd()
    {
        // The poll claims the helper only when it is free, then cancels itself so the post happens
        // once per confirm.
        if (!helper.isUsingHelper)
        {
            UseWWWServer_questionAdd();
            helper.isUsingHelper = true;

            CancelInvoke("SimultaneousUse_questionAdd");
        }
    }

    void UseWWWServer_questionAdd()
    {
        string url = "https://www.vrservice.example/vrworld/qna_add.php";
        Dictionary<string, string> post = new Dictionary<string, string>();
        // The sender id comes from the locally stored "member_id" value and is posted together
        // with the raw input text.
        post.Add("member_id", Load.LoadString("member_id"));
        post.Add("question", addQuestion_InputField.text);
        // Adds this class's handler to the helper's event on every send.
        helper.OnHttpRequest += OnHttpRequest_questionAdd;
        helper.post(100, url, post);
    }

    void OnHttpRequest_questionAdd(int id, WWW www)
    {
        // On a transport error the spinner stops and the panel stays open with the text kept. No
        // alert is shown; the error is only logged.
        if (www.error != null)
        {
            // 로딩 중 표시 취소
            loadingImgCtrl.CancelRotating();

            Debug.Log("[Error] " + www.error);
            return;
        }

        Debug.Log(www.text);

        // 로딩 중 표시 취소
        loadingImgCtrl.CancelRotating();

        string m = string.Empty;

        // Success is judged by a fixed Korean phrase in the response body. Any other body, even a
        // well-formed one, is treated as a failed send, and the text is kept so the user can
        // resend.
        if (!www.text.Contains("등록했습니다"))
        {
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                m = "질문 등록 실패.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                m = "Failed to send question.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                m = "发送失败的问题。";
            else
                m = "Failed to send question.";
            alertMessageCtrl.ShowAlertMessage(m, 3f, 0.01f);
        }
        else
        {
            // On success the same exit steps as the back button run, plus a localized confirmation
            // alert.
            ClearInputField();

            DisableBoxCollider2D(addQuestionPanel);
            fadeInOut.FadeOut(addQuestionPanel, 0.001f);

            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                m = "질문이 등록되었습니다.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                m = "Your Question has been sent successfully.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                m = "您的问题已成功发送。";
            else
                m = "Your Question has been sent successfully.";
            alertMessageCtrl.ShowAlertMessage(m, 3f, 0.01f);

            currentPanelDistinguisher.CurrentPanelIs(customerServicePanel);
            StartCoroutine(EnableBoxCollider2D(customerServicePanel));
        }
    }

    void DisableBoxCollider2D(GameObject _panel)
    {
        // Takes BoxColliders from the active objects under the panel, including the panel's own.
        BoxCollider[] ecs = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < ecs.Length; i++)
        {
            ecs[i].enabled = false;

            string n = ecs[i].name;
            // Edge colliders named Collider_L, _R, _T and _B reset their parent's ColliderItem
            // counters to 0. The parent must carry a ColliderItem, or this line throws.
            if (n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B"))
            {
                ecs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_H = 0;
                ecs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // Colliders come back one second after the call instead of in the same frame as the panel
        // switch.
        yield return new WaitForSeconds(1f);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string n = bcs[i].name;
            // Enables at most two colliders named EnableCollider_V or EnableCollider_H and stops
            // scanning at the second one.
            if (n.Equals("EnableCollider_V") || n.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum = enableColliderNum + 1;

                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }

        // Both checks below run on every collider in turn, and the later check sets its final
        // enabled state.
        for (int i = 0; i < bcs.Length; i++)
        {
            string n = bcs[i].name;
            if (n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                // A collider with its own ColliderItem stays enabled only when both collidedNum_H
                // and collidedNum_V equal 2; any other count disables it.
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
                // Colliders without a ColliderItem are switched on.
                bcs[i].enabled = true;
            }
        }
    }

    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                addQuestionText.text = "질문하기";
                // Looks up the placeholder through the child path "Text Area" then "Placeholder",
                // so the input field's hierarchy must keep those names.
                addQuestion_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   100자 이하로 작성할 수 있습니다.";
                characterLenghText.text = "0 / 100자";
                text_confirm.text = "등록하기";
                break;
            case SystemLanguage.English:
                addQuestionText.text = "QUESTION";
                addQuestion_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   Input your question with 100 characters or less.";
                characterLenghText.text = "0 / 100";
                text_confirm.text = "Send";
                break;
            case SystemLanguage.Chinese:
                addQuestionText.text = "QUESTION";
                addQuestion_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   输入100个字符或更少您的问题。";
                characterLenghText.text = "0 / 100";
                text_confirm.text = "发送";
                break;
            default:
                addQuestionText.text = "QUESTION";
                addQuestion_InputField.transform.FindChild("Text Area").FindChild("Placeholder").GetComponent<Text>().text = "   Input your question with 100 characters or less.";
                characterLenghText.text = "0 / 100";
                text_confirm.text = "Send";
                break;
        }
    }

}
