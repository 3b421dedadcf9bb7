/*
 * Drives the customer service panel's four buttons. Each handler plays the click sound, switches
 * off every box collider in this panel and fades or cross-dissolves to the target. It then tells
 * CurrentPanelDistinguisher which panel is current and, one second later, re-enables colliders in
 * the target. The delayed step first turns on the target's reference colliders, then keeps a
 * collider whose object holds ColliderItem on only when both of its edge counts equal 2.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

// 고객센터 패널: 질문하기(AddQuestionManager), Q&A 목록(AddItemQnAList), 뒤로(설정), 닫기(메인)
public class CustomerServiceManager : MonoBehaviour {

    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject settingsPanel;
    public GameObject customerServicePanel;
    public GameObject addQuestionPanel;
    public GameObject qnaListPanel;

    /// <summary>
    /// On leaving the panel, the title text is put back at the local position of
    /// customerServiceText_originalPos.
    /// </summary>
    public GameObject customerServiceText;
    public GameObject customerServiceText_originalPos;

    public Text questionButtonText;
    public Text qnaButtonText;

    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public AddItemQnAList addItemQnAList;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Speed passed to every FadeInOut call in this panel.
    /// </summary>
    float fadeSpeed = 0.001f;

    void Start()
    {
        LanguageSet();
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(customerServicePanel);

        // Close and back both make the main panel active and fully opaque before this panel fades.
        mainPanel.SetActive(true);
        mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        fadeInOut.FadeOut(customerServicePanel, fadeSpeed);
        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(mainPanel);
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(customerServicePanel);

        mainPanel.SetActive(true);
        mainPanel.GetComponent<CanvasGroup>().alpha = 1.0f;

        fadeInOut.CrossDissolve(customerServicePanel, settingsPanel, fadeSpeed);
        MoveText2OriginalPos();

        currentPanelDistinguisher.CurrentPanelIs(settingsPanel);
        StartCoroutine(EnableBoxCollider2D(settingsPanel));
    }

    // 질문하기 패널을 띄운다 (등록, 뒤로는 AddQuestionManager)
    public void OnClickQuestionButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(customerServicePanel);
        fadeInOut.FadeIn(addQuestionPanel, fadeSpeed);

        currentPanelDistinguisher.CurrentPanelIs(addQuestionPanel);
        StartCoroutine(EnableBoxCollider2D(addQuestionPanel));
    }

    // Q&A 목록 패널을 띄우고 내 질문과 답변을 불러온다 (뒤로는 QnAListManager)
    public void OnClickQnAButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(customerServicePanel);
        fadeInOut.FadeIn(qnaListPanel, fadeSpeed);
        // The list request starts while the Q&A panel is still fading in.
        addItemQnAList.GetQnAList();

        currentPanelDistinguisher.CurrentPanelIs(qnaListPanel);
        StartCoroutine(EnableBoxCollider2D(qnaListPanel));
    }

    void MoveText2OriginalPos()
    {
        customerServiceText.GetComponent<RectTransform>().localPosition = customerServiceText_originalPos.GetComponent<RectTransform>().localPosition;
    }

    void DisableBoxCollider2D(GameObject _panel)
    {
        // Besides disabling colliders, this zeroes the horizontal and vertical counts of each item
        // that owns a Collider_L, Collider_R, Collider_T or Collider_B. Counts left over from the
        // last layout therefore cannot pass the both-equal-2 check later.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bcs.Length; i++)
        {
            bcs[i].enabled = false;

            string n = bcs[i].name;
            if (n.Equals("Collider_L") || n.Equals("Collider_R") || n.Equals("Collider_T") || n.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // Colliders in the target stay off for one second after the switch.
        yield return new WaitForSeconds(1f);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string n = bcs[i].name;
            if (n.Equals("EnableCollider_V") || n.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;
                // Stops after enabling the first two colliders named EnableCollider_V or
                // EnableCollider_H.
                if (enableColliderNum.Equals(2)) break;
            }
        }

        // Edge colliders zero their parent item's counts. Then a collider whose own object has
        // ColliderItem stays on only if both counts equal 2, so H 2 with V 1 keeps it off. Every
        // collider whose object has no ColliderItem, edge colliders included, ends enabled.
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
                if (!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                    bcs[i].enabled = false;
                else
                    bcs[i].enabled = true;
            }
            else
            {
                bcs[i].enabled = true;
            }
        }
    }

    void LanguageSet()
    {
        // Labels follow the device language. Only ChineseSimplified gets the Chinese texts here;
        // other Chinese settings fall through to English.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                customerServiceText.GetComponent<Text>().text = "고객센터";
                questionButtonText.text = "질문하기";
                qnaButtonText.text = "Q&A";
                break;
            case SystemLanguage.ChineseSimplified:
                customerServiceText.GetComponent<Text>().text = "客户服务";
                questionButtonText.text = "提问";
                qnaButtonText.text = "Q&A";
                break;
            default: // English
                customerServiceText.GetComponent<Text>().text = "CUSTOMER SERVICE";
                questionButtonText.text = "QUESTION";
                qnaButtonText.text = "Q&A";
                break;
        }
    }
}
