/*
 * Registers a payment card from a panel. At start it sets localized labels, and it routes each
 * input field to a shared on-screen keyboard. While digits are typed, it asks a server for the
 * card type and highlights the matching logo. On confirm it posts the card details to a token
 * endpoint; a reply holding a token is copied into personalInfoContainer and shown as a masked
 * number. Both server calls poll until the singleton helper's isUsingHelper flag is false, set it
 * after posting, and the handler clears it on success. Panel switches pair a fade with
 * DisableBoxCollider2D on the panel left and a delayed EnableBoxCollider2D on the panel shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class CardInfoManager_StartScene : MonoBehaviour {

    public FadeInOut fadeInOut;
    public GameObject additionalInfoPanel;
    public GameObject cardInfoPanel_StartScene;
    public Text cardInfo_ButtonText;
    public GameObject keyboardPanel_public;
    public Text cardInfoText;
    public Text cardNumber_Text;
    public Text cardCompany_Text;
    public Text expiryDate_Text;
    public Text cvc_Text;
    public Text text_confirm;
    public InputField cardNumber_InputField;
    public InputField expiryDateMM_InputField;
    public InputField expiryDateYY_InputField;
    public InputField cvc_InputField;
    public GameObject logo_masterCard;
    public GameObject logo_visa;
    public GameObject logo_americanExpress;
    string returnedValue;
    /// <summary>
    /// Set while the token request is built and read again by the success handler, so the month
    /// stored in personalInfoContainer is the same one that was posted.
    /// </summary>
    string exp_month;
    /// <summary>
    /// Holds the whole response text of a successful token request; it is written only in
    /// OnHttpRequest_createToken.
    /// </summary>
    public string tokenVal;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public PersonalInfoContainer personalInfoContainer;
    public LoadingImgCtrl loadingImgCtrl;
    public AlertMessageCtrl alertMessageCtrl;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Overwritten in Start with WWWHelper.Instance, so this component shares one helper, and its
    /// isUsingHelper flag, with every other user of that singleton.
    /// </summary>
    public WWWHelper helper;
    /// <summary>
    /// Passed to the fade calls for the card panel; the keyboard fade-ins pass the same value as a
    /// literal.
    /// </summary>
    float fadeSpeed = 0.001f;

    /// <summary>
    /// Server calls need helper, which is only resolved here, and labels follow the system language
    /// read once at this point.
    /// </summary>
    void Start()
    {
        helper = WWWHelper.Instance;
        LanguageSet();
    }

    /// <summary>
    /// Colliders on this panel are cut off at once so it cannot be hit while fading, and the
    /// additional info panel's colliders return only after the one-second wait inside
    /// EnableBoxCollider2D.
    /// </summary>
    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(cardInfoPanel_StartScene);
        fadeInOut.FadeOut(cardInfoPanel_StartScene, fadeSpeed);

        StartCoroutine(EnableBoxCollider2D(additionalInfoPanel));
        currentPanelDistinguisher.CurrentPanelIs(additionalInfoPanel);
    }

    public void OnValueChangedCardNumber()
    {
        // An empty field returns here, so neither the character test nor a type lookup runs on
        // empty text.
        if (cardNumber_InputField.text.Length.Equals(0))
            return;

        char[] count_cn = cardNumber_InputField.text.ToCharArray();
        int last_Num_cn = 0;

        if (count_cn != null)
            last_Num_cn = System.Convert.ToInt32(count_cn[count_cn.Length - 1]);

        if (last_Num_cn < 48 || last_Num_cn > 57)
        {
            Debug.Log("숫자만 입력하세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "숫자만 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Digits only.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "仅数字。";
            else
                str = "Digits only.";
            alertMessageCtrl.ShowAlertMessage(str, 2f, 0.01f);
            cardNumber_InputField.text = string.Empty;
        }

        // count_cn was taken before any clearing, so its length decides the lookup even when the
        // field was just emptied; with valid input, lengths 1, 4, 8, 12 and 16 each start a type
        // check, e.g. typing the fourth digit.
        if (count_cn.Length.Equals(0) || count_cn.Length.Equals(1) || count_cn.Length.Equals(4)
            || count_cn.Length.Equals(8) || count_cn.Length.Equals(12) || count_cn.Length.Equals(16))
            CheckCardCompany();
    }

    public void OnValueChangedExpiryDateMM()
    {

    }

    public void OnValueChangedExpiryDateYY()
    {

    }

    public void OnValueChangedCVC()
    {

    }

    /// <summary>
    /// Points the shared keyboard panel at the card number field so its keys write there; the next
    /// three handlers repeat this sequence with a different target field.
    /// </summary>
    public void OnClickCardNumberInputField()
    {
        DisableBoxCollider2D(cardInfoPanel_StartScene);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = cardNumber_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickExpiryDateMMInputField()
    {
        DisableBoxCollider2D(cardInfoPanel_StartScene);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = expiryDateMM_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickExpiryDateYYInputField()
    {
        DisableBoxCollider2D(cardInfoPanel_StartScene);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = expiryDateYY_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    public void OnClickCVCInputField()
    {
        DisableBoxCollider2D(cardInfoPanel_StartScene);
        fadeInOut.FadeIn(keyboardPanel_public, 0.001f);
        currentPanelDistinguisher.CurrentPanelIs(keyboardPanel_public);
        keyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = cvc_InputField;
        StartCoroutine(EnableBoxCollider2D(keyboardPanel_public));
    }

    /// <summary>
    /// Checks the fields in a fixed order against each field's characterLimit and alerts on the
    /// first one that is short; only when all pass does tokenising start. In Unity a characterLimit
    /// of 0 means no limit, and then the length test for that field can never fail.
    /// </summary>
    public void OnClickConfirmButton()
    {
        soundCtrl.ClickPlay();

        // Example: with a limit of 16, a 15-digit number stops here and the expiry and CVC fields
        // are not checked at all.
        if (cardNumber_InputField.text.Length < cardNumber_InputField.characterLimit)
        {
            Debug.Log("카드 번호를 모두 입력하세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "카드 번호를 모두 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "All digits of your card number required.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "您所需卡号的所有数字。";
            else
                str = "All digits of your card number required.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else if (expiryDateMM_InputField.text.Length < expiryDateMM_InputField.characterLimit)
        {
            Debug.Log("카드 유효기한을 입력하세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "카드 유효기한을 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Input Expiry date.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "输入到期日。";
            else
                str = "Input Expiry date.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else if (expiryDateYY_InputField.text.Length < expiryDateYY_InputField.characterLimit)
        {
            Debug.Log("카드 유효기한을 입력하세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "카드 유효기한을 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Input Expiry date.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "输入到期日。";
            else
                str = "Input Expiry date.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else if (cvc_InputField.text.Length < cvc_InputField.characterLimit)
        {
            Debug.Log("CVC를 입력하세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "CVC를 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Input CVC code.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "输入CVC代码。";
            else
                str = "Input CVC code.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else
        {
            CreateTokenForPayment();
        }
    }

    /// <summary>
    /// With no reachability it saves network_connected as false and alerts; otherwise it starts the
    /// loading spinner, which OnHttpRequest_createToken stops.
    /// </summary>
    public void CreateTokenForPayment()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "No network connected.\nNetwork connection needs to be checked.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "无网络连接。\n网络连接需要进行检查。";
            else
                str = "No network connected.\nNetwork connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else
        {
            loadingImgCtrl.RotateLoadingImg();
            // Polls every 0.01 seconds from now until the shared helper is free instead of sending
            // at once.
            InvokeRepeating("SimultaneousUse_createToken", 0f, 0.01f);
        }
    }

    /// <summary>
    /// Runs on each poll; once helper is idle it sends, claims the flag and cancels the repeat, so
    /// one CreateTokenForPayment call sends one request.
    /// </summary>
    void SimultaneousUse_createToken()
    {
        if (!helper.isUsingHelper)
        {
            UseWWWServer_createToken();

            // The flag is claimed after post is called and released only in the non-error path of
            // OnHttpRequest_createToken.
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_createToken");
        }
    }

    /// <summary>
    /// Builds the form from the four fields; the reply comes back through helper.OnHttpRequest with
    /// request id 100.
    /// </summary>
    void UseWWWServer_createToken()
    {
        string url = "https://bravirex.com/stripe/simple/create_token2.php";

        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("number", cardNumber_InputField.text);
        post.Add("cvc", cvc_InputField.text);
        exp_month = expiryDateMM_InputField.text;

        char[] chr_expMonth = expiryDateMM_InputField.text.ToCharArray();
        // A leading zero is dropped, so 07 is posted as 7 while 11 stays as is; reading index 1
        // needs at least two characters in the MM field.
        if (chr_expMonth[0].Equals('0'))
            exp_month = chr_expMonth[1].ToString();
        
        Debug.Log("exp_month: " + exp_month);

        post.Add("exp_month", exp_month);
        // The two-digit YY entry gets "20" in front to form a four-digit year.
        post.Add("exp_year", "20" + expiryDateYY_InputField.text);

        Debug.Log("cvc: " + post["exp_month"]);
        Debug.Log("cvc: " + post["exp_year"]);

        // The handler is attached before post so it is in place when the reply is raised.
        helper.OnHttpRequest += OnHttpRequest_createToken;
        helper.post(100, url, post);
    }

    /// <summary>
    /// On a transport error it stops the spinner and returns, alerting only for a 500 reply;
    /// otherwise it frees helper and looks for a token in the body.
    /// </summary>
    void OnHttpRequest_createToken(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();

            Debug.Log("[Error] " + www.error);
            // Only this error text is reported to the user as bad card data; other errors are just
            // logged.
            if (www.error.Contains("500 Internal Server Error"))
            {
                string str = string.Empty;
                switch (Application.systemLanguage)
                {
                    case SystemLanguage.Korean:
                        str = "잘못된 카드 정보입니다.";
                        break;
                    case SystemLanguage.English:
                        str = "Wrong card information.";
                        break;
                    case SystemLanguage.Chinese:
                        str = "信用卡错误。";
                        break;
                    default:
                        str = "Wrong card information.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
            }

            loadingImgCtrl.CancelRotating();
            return;     // WWW Error
        }

        helper.isUsingHelper = false;

        // Contains is used, so the substring anywhere in the reply counts as a token.
        if (www.text.Contains("tok"))     // 지원되는 카드인 경우, "tok" 로 시작
        {
            tokenVal = www.text;

            // Stores the values that were posted, including the zero-stripped month from exp_month
            // and the same "20"-prefixed year.
            personalInfoContainer.card_number = cardNumber_InputField.text;
            personalInfoContainer.card_exp_mm = exp_month;
            personalInfoContainer.card_exp_yyyy = "20" + expiryDateYY_InputField.text;
            personalInfoContainer.card_cvc = cvc_InputField.text;

            char[] chr_card_number = cardNumber_InputField.text.ToCharArray();
            cardInfo_ButtonText.text = string.Empty;
            // Positions 6 to 11 become '*', so a 16-digit entry such as 1234567890123456 is shown
            // as 123456******3456.
            for (int i = 0; i < chr_card_number.Length; i++)
            {
                if (i >= 6 && i < 12)
                    chr_card_number[i] = '*';
                cardInfo_ButtonText.text += chr_card_number[i];
            }
            
            // Disables this panel's colliders before it fades out, as OnClickBackButton does, and
            // the additional info panel's colliders come back after the coroutine's delay.
            DisableBoxCollider2D(cardInfoPanel_StartScene);
            Debug.Log("카드 정보가 저장되었습니다. 이제부터 편리하게 결제가 가능합니다.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "카드 정보가 저장되었습니다.\n이제부터 편리하게 결제가 가능합니다.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Card info has just saved.\nConvenient payment is available from now on.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "卡信息刚刚保存。\n从现在起可以方便地付款。";
            else
                str = "Card info has just saved.\nConvenient payment is available from now on.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);

            fadeInOut.FadeOut(cardInfoPanel_StartScene, fadeSpeed);
            StartCoroutine(EnableBoxCollider2D(additionalInfoPanel));
        }
        else
        {
            Debug.Log("지원하지 않는 카드입니다. 지원하는 카드로 다시 입력해주세요.");
            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "지원하지 않는 카드입니다.\n지원하는 카드로 다시 입력해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "Card not supported.\nInput another card we support.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "卡不支持输入我们支持的另一张卡。";
            else
                str = "Card not supported.\nInput another card we support.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }

        // Reached on both the token and the no-token path, stopping the spinner started in
        // CreateTokenForPayment.
        loadingImgCtrl.CancelRotating();
    }

    /// <summary>
    /// Same reachability gate as CreateTokenForPayment, but this path never starts the loading
    /// spinner.
    /// </summary>
    public void CheckCardCompany()
    {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable))
        {
            Save.SaveBool("network_connected", false);

            string str = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                str = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English))
                str = "No network connected.\nNetwork connection needs to be checked.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                str = "无网络连接。\n网络连接需要进行检查。";
            else
                str = "No network connected.\nNetwork connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
        }
        else
        {
            InvokeRepeating("SimultaneousUse_cardCompany", 0f, 0.01f);
        }
    }

    /// <summary>
    /// Polls like SimultaneousUse_createToken; a type lookup and a token request can wait together
    /// and then go out one after the other through the shared flag.
    /// </summary>
    void SimultaneousUse_cardCompany()
    {
        if (!helper.isUsingHelper)
        {
            UseWWWServer_cardCompany();

            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_cardCompany");
        }
    }

    /// <summary>
    /// Posts the card number as typed so far, so partial numbers are looked up too.
    /// </summary>
    void UseWWWServer_cardCompany()
    {
        string url = "https://bravirex.com/stripe/simple/check.php";

        Dictionary<string, string> post = new Dictionary<string, string>();
        post.Add("number", cardNumber_InputField.text);

        helper.OnHttpRequest += OnHttpRequest_cardCompany;
        helper.post(100, url, post);
    }

    /// <summary>
    /// On success it logs the raw reply, frees helper and hands the reply text to MakeLogoVivid as
    /// the type key.
    /// </summary>
    void OnHttpRequest_cardCompany(int id, WWW www)
    {
        if (www.error != null)
        {
            loadingImgCtrl.CancelRotating();

            Debug.Log("[Error] " + www.error);
            return;     // WWW Error
        }

        Debug.Log(www.text);

        helper.isUsingHelper = false;
        MakeLogoVivid(www.text);

        loadingImgCtrl.CancelRotating();
    }

    /// <summary>
    /// Maps the server's type string to one logo that is faded fully in while the other two fade to
    /// an alpha of 80/255, about 0.31.
    /// </summary>
    public void MakeLogoVivid(string logoStr)
    {
        GameObject[] logoVividArr = new GameObject[2];
        GameObject vividLogo = null;

        switch(logoStr)
        {
            case "type_mastercard":
                vividLogo = logo_masterCard;
                logoVividArr[0] = logo_visa;
                logoVividArr[1] = logo_americanExpress;
                break;
            case "type_visa":
                vividLogo = logo_visa;
                logoVividArr[0] = logo_masterCard;
                logoVividArr[1] = logo_americanExpress;
                break;
            case "type_ames":
                vividLogo = logo_americanExpress;
                logoVividArr[0] = logo_masterCard;
                logoVividArr[1] = logo_visa;
                break;
            // A bare "type_" reply means no type matched: at exactly 16 digits the user is
            // alerted, at any other length all three logos dim to 140/255, about 0.55, so none
            // stands out.
            case "type_":
                if (cardNumber_InputField.text.Length.Equals(16))
                {
                    Debug.Log("결제 불가능 카드이거나 없는 카드입니다.");
                    string str = string.Empty;
                    if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                        str = "결제 불가능 카드이거나 없는 카드입니다.";
                    else if (Application.systemLanguage.Equals(SystemLanguage.English))
                        str = "Input card number is unavailable or doesn't exist.";
                    else if (Application.systemLanguage.Equals(SystemLanguage.Chinese))
                        str = "输入卡号不可用或不存在。";
                    else
                        str = "Input card number is unavailable or doesn't exist.";
                    alertMessageCtrl.ShowAlertMessage(str, 3f, 0.01f);
                }
                else
                {
                    fadeInOut.FadeOutForImage(new GameObject[] { logo_masterCard, logo_visa, logo_americanExpress } , 140f/255, 0.01f);
                }
                return;     // 지원되는 카드가 아닐 때, name 이 "type_" 로 시작
        }

        // vividLogo and the two dimmed entries come from the matching case above.
        fadeInOut.FadeInForImage(vividLogo, 0.01f);
        fadeInOut.FadeOutForImage(logoVividArr, 80f/255, 0.01f);
    }

    /// <summary>
    /// Turns off every BoxCollider on active objects under the panel; for edge colliders named
    /// Collider_L, _R, _T or _B it also zeroes both counters on the parent's ColliderItem, which
    /// must exist on that parent.
    /// </summary>
    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] boxColliderArr = _panel.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < boxColliderArr.Length; i++)
        {
            boxColliderArr[i].enabled = false;

            string colliderName = boxColliderArr[i].name;
            if (colliderName.Equals("Collider_L") || colliderName.Equals("Collider_R")
                || colliderName.Equals("Collider_T") || colliderName.Equals("Collider_B"))
            {
                boxColliderArr[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxColliderArr[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Waits one second first, then enables at most two colliders named EnableCollider_V or
    /// EnableCollider_H, the first found in child order.
    /// </summary>
    private IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        yield return new WaitForSeconds(1f);

        BoxCollider[] boxColliderArr = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for (int i = 0; i < boxColliderArr.Length; i++)
        {
            string colliderName = boxColliderArr[i].name;
            if (colliderName.Equals("EnableCollider_V") || colliderName.Equals("EnableCollider_H"))
            {
                boxColliderArr[i].enabled = true;
                ++enableColliderNum;

                if (enableColliderNum.Equals(2))
                    break;
            }
        }

        // Edge colliders are switched off with their parent counters reset; a collider with its
        // own ColliderItem is enabled only by its counters, and any collider without one is
        // enabled, so an edge collider lacking ColliderItem goes off and on again in the same
        // pass.
        for (int i = 0; i < boxColliderArr.Length; i++)
        {
            string colliderName = boxColliderArr[i].name;
            if (colliderName.Equals("Collider_L") || colliderName.Equals("Collider_R")
                || colliderName.Equals("Collider_T") || colliderName.Equals("Collider_B"))
            {
                boxColliderArr[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxColliderArr[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;

                boxColliderArr[i].enabled = false;
            }

            if (boxColliderArr[i].GetComponent<ColliderItem>() != null)
            {
                // This test is true when either counter differs from 2, so the next branch runs
                // only when both are exactly 2; e.g. H=2 and V=1 leaves the collider off.
                if (!boxColliderArr[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                    || !boxColliderArr[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    boxColliderArr[i].enabled = false;
                }
                else if (boxColliderArr[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2)
                    || boxColliderArr[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    boxColliderArr[i].enabled = true;
                }
            }
            else
            {
                boxColliderArr[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Sets every label and placeholder from Application.systemLanguage; any language other than
    /// Korean, English or Chinese gets the English text.
    /// </summary>
    void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                cardInfoText.text = "카드 등록";
                cardNumber_Text.text = "카드 번호";
                // Placeholders are reached through the child path TextArea/Placeholder; if a step
                // is missing FindChild returns null and the chained call throws.
                cardNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   '-' 없이 입력";
                cardCompany_Text.text = "지원하는 카드";
                expiryDate_Text.text = "유효 기간 (MM/YY)";
                expiryDateMM_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "MM";
                expiryDateYY_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "YY";
                cvc_Text.text = "CVC";
                cvc_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   카드 뒷면 마지막 3자리";
                text_confirm.text = "카드등록";
                break;

            case SystemLanguage.English:
                cardInfoText.text = "REGISTER CARD";
                cardNumber_Text.text = "Card Number";
                cardNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   no '-' required";
                cardCompany_Text.text = "Available Card Company";
                expiryDate_Text.text = "Expiry Date (MM/YY)";
                expiryDateMM_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "MM";
                expiryDateYY_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "YY";
                cvc_Text.text = "CVC";
                cvc_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   last 3 digits of the back of your card";
                text_confirm.text = "Done";
                break;

            case SystemLanguage.Chinese:
                cardInfoText.text = "注册卡";
                cardNumber_Text.text = "卡号";
                cardNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   不需要 '-'";
                cardCompany_Text.text = "可用卡公司";
                expiryDate_Text.text = "到期日(MM/YY)";
                expiryDateMM_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "MM";
                expiryDateYY_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "YY";
                cvc_Text.text = "CVC";
                cvc_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "  您卡的背面的最后3位数字";
                text_confirm.text = "完成";
                break;

            default:
                cardInfoText.text = "REGISTER CARD";
                cardNumber_Text.text = "Card Number";
                cardNumber_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   no '-' required";
                cardCompany_Text.text = "Available Card Company";
                expiryDate_Text.text = "Expiry Date (MM/YY)";
                expiryDateMM_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "MM";
                expiryDateYY_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "YY";
                cvc_Text.text = "CVC";
                cvc_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   last 3 digits of the back of your card";
                text_confirm.text = "Done";
                break;
        }
    }
}
