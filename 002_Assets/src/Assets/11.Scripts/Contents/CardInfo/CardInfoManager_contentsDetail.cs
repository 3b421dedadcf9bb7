/*
 * Runs a card-registration panel whose four input fields are all typed through one shared
 * on-screen number keyboard. At certain card-number lengths the number is posted to a lookup that
 * lights one of three brand logos. The confirm button checks each field's length before posting
 * the card details for a token. Both server calls share WWWHelper by polling its isUsingHelper
 * flag every 0.01 s until it is free, then claiming it; the success paths of the handlers release
 * it. Panel changes keep one order: disable the leaving panel's colliders, fade, report the new
 * current panel, and re-enable the target's colliders after a one-second wait. Labels and alerts
 * follow the system language, with English for anything but Korean or Chinese.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Every public field is a scene reference set in the inspector, except tokenVal, which the token
/// response fills, and helper, which Start overwrites with the WWWHelper singleton.
/// </summary>
public class CardInfoManager_contentsDetail : MonoBehaviour {
    public FadeInOut fadeInOut;
    public GameObject contentsDetailPanel;
    public GameObject cardInfoPanel_contentsDetail;
    public GameObject numberKeyboardPanel_public;
    public GameObject upperCursorOnOffButton;
    public Text cardInfo_ButtonText;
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
    /// <summary>
    /// The three brand logos are lit or dimmed as a set by MakeLogoVivid, so a fourth brand would
    /// need its own field and its own case there.
    /// </summary>
    public GameObject logo_masterCard;
    public GameObject logo_visa;
    public GameObject logo_americanExpress;

    private string returnedValue;
    /// <summary>
    /// Holds the month as it was sent to the server, so the success handler saves the same value,
    /// for example "7" rather than "07".
    /// </summary>
    private string exp_month;

    /// <summary>
    /// Gets the whole response text, not a parsed token, whenever that text contains "tok".
    /// </summary>
    public string tokenVal;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public CardInfoManager cardInfoManager;
    public LoadingImgCtrl loadingImgCtrl;
    public AlertMessageCtrl alertMessageCtrl;
    public KeyboardManager keyboardManager;
    public SoundCtrl soundCtrl;
    public WWWHelper helper;

    /// <summary>
    /// Fade speed used for the back and success fades; the keyboard fade-ins pass the same 0.001 as
    /// a literal.
    /// </summary>
    private float fadeSpeed = 0.001f;

    void Start () {
        // Must run before any server call, because the polling methods read helper.isUsingHelper.
        helper = WWWHelper.Instance;

        LanguageSet();
    }

    //백버튼 클릭시 호출되는 메서드
    public void OnClickBackButton() {
        // Colliders are disabled before the fade so nothing on this panel can be clicked while it
        // fades out; the previous panel's colliders come back only after EnableBoxCollider2D's
        // one-second wait.
        soundCtrl.ClickPlay();

        //박스콜라이더 비활성
        DisableBoxCollider2D(cardInfoPanel_contentsDetail);

        //패널 비활성 코루틴 시작
        fadeInOut.FadeOut(cardInfoPanel_contentsDetail, fadeSpeed);

        //(이전 패널) 박스콜라이더 활성 코루틴 시작
        StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));

        //지금 panel 정보 알려주기
        currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);
    }

    /// <summary>
    /// Runs on every change to the card number; it only checks the last character typed, on the
    /// reasoning that earlier ones passed when they were entered.
    /// </summary>
    public void OnValueChangedCardNumber() {
        //아무런 카드번호도 입력되지 않은 경우
        if (cardNumber_InputField.text.Length.Equals(0)) return;

        char[] textToChars = cardNumber_InputField.text.ToCharArray();
        int lastCharToInt = 0;
        //Input된 문자가 1개 이상일 경우
        //char -> int 형변환
        if (textToChars != null)
            lastCharToInt = System.Convert.ToInt32(textToChars[textToChars.Length - 1]);

        // 48 and 57 are the character codes of '0' and '9', so any other last character clears the
        // whole field and shows the digits-only alert.
        if (lastCharToInt < 48 || lastCharToInt > 57) {
            Debug.Log("숫자만 입력하세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "숫자만 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Digits only.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "仅数字";
            else alertStr = "Digits only.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 2.0f, 0.01f);
            cardNumber_InputField.text = string.Empty;
        }

        // textToChars still holds the text from before any clearing, so the length is the typed
        // length; the lookup fires at 1, 4, 8, 12 and 16 characters, e.g. typing the fourth digit
        // of "1234" sends "1234" for a brand check.
        if(textToChars.Length.Equals(0) || textToChars.Length.Equals(1) || textToChars.Length.Equals(4) || textToChars.Length.Equals(8) || textToChars.Length.Equals(12) || textToChars.Length.Equals(16)) CheckCardCompany();
    }

    public void OnValueChangedExpiryDateMM() {
    }

    public void OnValueChangedExpiryDateYY() {
    }

    public void OnValueChangedCVC() {
    }

    /// <summary>
    /// Opens the shared number keyboard for the card number; the three handlers after it differ
    /// only in which InputField they hand to the keyboard.
    /// </summary>
    public void OnClickCardNumberInputField() {
        soundCtrl.ClickPlay();

        //베타 계정 로그인 시 모든 버튼 클릭 막기
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
            // If the logged-in member_id matches any entry of the stored betaMember_id list, an
            // alert is shown and the keyboard never opens.
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Not available for beta account.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "不适用于测试版帐户。";
                        break;
                    default:
                        alertStr = "Not available for beta account.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

                return;
            }
        }

        //카드정보Panel 비활성화
        DisableBoxCollider2D(cardInfoPanel_contentsDetail);

        //숫자키보드Panel 활성
        fadeInOut.FadeIn(numberKeyboardPanel_public, 0.001f);

        //panel 정보 알려주기
        currentPanelDistinguisher.CurrentPanelIs(numberKeyboardPanel_public);

        //숫자키보드Panel의 inputField에 cardNumber_InputField 할당
        numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = cardNumber_InputField;

        //숫자키보드Panel 박스콜라이더 활성
        StartCoroutine(EnableBoxCollider2D(numberKeyboardPanel_public));

        //대문자/소문자 전환 Button 비활성
        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Same flow as OnClickCardNumberInputField, with the keyboard writing into the expiry-month
    /// field.
    /// </summary>
    public void OnClickExpiryDateMMInputField() {
        soundCtrl.ClickPlay();

        //베타 계정 로그인 시 모든 버튼 클릭 막기
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Not available for beta account.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "不适用于测试版帐户。";
                        break;
                    default:
                        alertStr = "Not available for beta account.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

                return;
            }
        }

        //카드정보Panel 비활성화
        DisableBoxCollider2D(cardInfoPanel_contentsDetail);

        //숫자키보드Panel 활성
        fadeInOut.FadeIn(numberKeyboardPanel_public, 0.001f);

        //panel 정보 알려주기
        currentPanelDistinguisher.CurrentPanelIs(numberKeyboardPanel_public);

        //숫자키보드Panel의 inputField에 expiryDateMM_InputField 할당
        numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = expiryDateMM_InputField;

        //숫자키보드Panel 박스콜라이더 활성
        StartCoroutine(EnableBoxCollider2D(numberKeyboardPanel_public));

        //대문자/소문자 전환 Button 비활성
        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Same flow as OnClickCardNumberInputField, with the keyboard writing into the expiry-year
    /// field.
    /// </summary>
    public void OnClickExpiryDateYYInputField() {
        soundCtrl.ClickPlay();

        //베타 계정 로그인 시 모든 버튼 클릭 막기
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Not available for beta account.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "不适用于测试版帐户。";
                        break;
                    default:
                        alertStr = "Not available for beta account.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

                return;
            }
        }

        //카드정보Panel 비활성화
        DisableBoxCollider2D(cardInfoPanel_contentsDetail);

        //숫자키보드Panel 활성
        fadeInOut.FadeIn(numberKeyboardPanel_public, 0.001f);

        //panel 정보 알려주기
        currentPanelDistinguisher.CurrentPanelIs(numberKeyboardPanel_public);

        //숫자키보드Panel의 inputField에 expiryDateYY_InputField 할당
        numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = expiryDateYY_InputField;

        //숫자키보드Panel 박스콜라이더 활성
        StartCoroutine(EnableBoxCollider2D(numberKeyboardPanel_public));

        //대문자/소문자 전환 Button 비활성
        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Same flow as OnClickCardNumberInputField, with the keyboard writing into the CVC field.
    /// </summary>
    public void OnClickCVCInputField() {
        soundCtrl.ClickPlay();

        //베타 계정 로그인 시 모든 버튼 클릭 막기
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Not available for beta account.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "不适用于测试版帐户。";
                        break;
                    default:
                        alertStr = "Not available for beta account.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

                return;
            }
        }

        //카드정보Panel 비활성화
        DisableBoxCollider2D(cardInfoPanel_contentsDetail);

        //숫자키보드Panel 활성
        fadeInOut.FadeIn(numberKeyboardPanel_public, 0.001f);

        //panel 정보 알려주기
        currentPanelDistinguisher.CurrentPanelIs(numberKeyboardPanel_public);

        //숫자키보드Panel의 inputField에 cvc_InputField 할당
        numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl>().KeyBoardInputField = cvc_InputField;

        //숫자키보드Panel 박스콜라이더 활성
        StartCoroutine(EnableBoxCollider2D(numberKeyboardPanel_public));

        //대문자/소문자 전환 Button 비활성
        upperCursorOnOffButton.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Blocks beta members, then checks the fields in a fixed order: card number, month, year, CVC.
    /// Only the first one shorter than its characterLimit gets an alert, and the token request
    /// starts only when all four are full.
    /// </summary>
    public void OnClickConfirmButton() {
        soundCtrl.ClickPlay();

        //베타 계정 로그인 시 모든 버튼 클릭 막기
        for (int i = 0; i < Load.LoadStringArray("betaMember_id").Length; i++) {
            if (Load.LoadString("member_id").Equals(Load.LoadStringArray("betaMember_id")[i])) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "베타 계정은 이용하실 수 없습니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Not available for beta account.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "不适用于测试版帐户。";
                        break;
                    default:
                        alertStr = "Not available for beta account.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

                return;
            }
        }

        // The check is only on length against the field's own characterLimit; content is not
        // checked here beyond the digit filter on the card number.
        if (cardNumber_InputField.text.Length < cardNumber_InputField.characterLimit) {
            Debug.Log("카드 번호를 모두 입력하세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "카드 번호를 모두 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "All digits of your card number required.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "您所需卡号的所有数字。";
            else alertStr = "All digits of your card number required.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
        } else if (expiryDateMM_InputField.text.Length < expiryDateMM_InputField.characterLimit) {
            Debug.Log("카드 유효기한을 입력하세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "카드 유효기한을 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Input Expiry date.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "输入到期日。";
            else alertStr = "Input Expiry date.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
        } else if (expiryDateYY_InputField.text.Length < expiryDateYY_InputField.characterLimit) {
            Debug.Log("카드 유효기한을 입력하세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "카드 유효기한을 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Input Expiry date.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "输入到期日。";
            else alertStr = "Input Expiry date.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
        } else if (cvc_InputField.text.Length < cvc_InputField.characterLimit) {
            Debug.Log("CVC를 입력하세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "CVC를 입력하세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Input CVC code.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "输入CVC代码。";
            else alertStr = "Input CVC code.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
        } else {
            CreateTokenForPayment();
        }
    }

    /// <summary>
    /// Offline, it records network_connected as false, alerts and returns before the spinner
    /// starts; online, the spinner runs until the token handler stops it.
    /// </summary>
    public void CreateTokenForPayment() {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
            Save.SaveBool("network_connected", false);

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "No network connected.\nNetwork connection needs to be checked.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "没有网络连接。\n需要检查网络连接。";
            else alertStr = "No network connected.\nNetwork connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

            return;
        }

        loadingImgCtrl.RotateLoadingImg();

        // Polls every 0.01 s rather than posting at once, because another request may still hold
        // the shared helper.
        InvokeRepeating("SimultaneousUse_createToken", 0.0f, 0.01f);
    }

    /// <summary>
    /// Claims the helper only when no other request holds it; sending, setting the flag and
    /// cancelling the poll happen in one call, so the request goes out once.
    /// </summary>
    void SimultaneousUse_createToken() {
        if (!helper.isUsingHelper) {
            UseWWWServer_createToken();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_createToken");
        }
    }

    /// <summary>
    /// Builds the token request from the current field texts; it relies on OnClickConfirmButton
    /// having filled every field to its limit, since it indexes the month's characters directly.
    /// </summary>
    void UseWWWServer_createToken() {
        string checkRequestUrl = "https://api.example/stripe/simple/create_token2.php";

        Dictionary<string, string> postDataDic = new Dictionary<string, string>();
        postDataDic.Add("number", cardNumber_InputField.text);
        postDataDic.Add("cvc", cvc_InputField.text);

        exp_month = expiryDateMM_InputField.text;
        char[] txtMMtoChar = expiryDateMM_InputField.text.ToCharArray();
        //exp_month 숫자 앞에 0붙여서 입력한 경우, 0 뒤의 숫자만 따서 넘김
        if (txtMMtoChar[0].Equals('0')) exp_month = txtMMtoChar[1].ToString();
        Debug.Log("exp_month: " + exp_month);

        postDataDic.Add("exp_month", exp_month);
        // The two-digit year is widened with a "20" prefix, so "25" is sent as "2025", and the
        // same widened year is saved on success.
        postDataDic.Add("exp_year", "20" + expiryDateYY_InputField.text);

        Debug.Log("cvc: " + postDataDic["exp_month"]);
        Debug.Log("cvc: " + postDataDic["exp_year"]);

        // Registers the response handler on the helper before posting, so the reply to request id
        // 100 reaches OnHttpRequest_createToken.
        helper.OnHttpRequest += OnHttpRequest_createToken;
        helper.post(100, checkRequestUrl, postDataDic);
    }

    /// <summary>
    /// Handles the token response. On an error the spinner stops, and only a "500 Internal Server
    /// Error" gets the wrong-card alert; other errors are only logged. On success the helper is
    /// released, then the reply is judged by whether its text contains "tok".
    /// </summary>
    void OnHttpRequest_createToken(int id, WWW www) {
        if (www.error != null) {
            loadingImgCtrl.CancelRotating();

            Debug.Log("[Error] " + www.error);

            if (www.error.Contains("500 Internal Server Error")) {
                string alertStr = string.Empty;
                switch (Application.systemLanguage) {
                    case SystemLanguage.Korean:
                        alertStr = "잘못된 카드 정보입니다.";
                        break;
                    case SystemLanguage.English:
                        alertStr = "Wrong card information.";
                        break;
                    case SystemLanguage.Chinese:
                        alertStr = "信用卡错误。";
                        break;
                    default:
                        alertStr = "Wrong card information.";
                        break;
                }
                alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
            }

            return;
        }

        // Releasing the shared flag here lets the next waiting poller, such as a card-company
        // lookup, send its request.
        helper.isUsingHelper = false;

        //www.text의 값에, "tok"(token의 약어표현)이라는 글자가 포함돼 있으면, 받은 값을 token 변수에 넣음
        if (www.text.Contains("tok")) {
            tokenVal = www.text;

            //card 번호, exp_month, exp_year, cvc 정보 PlayerPrefs에 저장
            Save.SaveStringArray("card" + Load.LoadString("member_id"), new string[] { cardNumber_InputField.text, exp_month, "20" + expiryDateYY_InputField.text, cvc_InputField.text });

            //등록카드 번호의 가운데 6자리를 * 형태로 바꿔 CardInfoManager 패널 칸에 보이기
            char[] cardNumToChar = cardNumber_InputField.text.ToCharArray();
            cardInfoManager.cardInfo_ButtonText.text = string.Empty;
            cardInfoManager.cardNumber_InputField.text = string.Empty;
            // Copies the number one character at a time into both CardInfoManager texts, starring
            // indices 6 to 11; a 16-digit "1234567812345678" shows as "123456******5678".
            for (int i = 0; i < cardNumToChar.Length; i++) {
                //뒤에서 네번째 뒤까지만 [*]로 바꾸고, 나머지는 카드번호 그대로 띄우기
                if (i >= 6 && i < 12) {
                    cardNumToChar[i] = '*';
                }

                cardInfoManager.cardInfo_ButtonText.text += cardNumToChar[i];
                cardInfoManager.cardNumber_InputField.text += cardNumToChar[i];
            }
            // The expiry date and CVC are never shown on the other panel; fixed star strings stand
            // in for them.
            cardInfoManager.expiryDateMM_InputField.text = "**";
            cardInfoManager.expiryDateYY_InputField.text = "**";
            cardInfoManager.cvc_InputField.text = "***";

            Debug.Log("카드 정보가 저장되었습니다. 이제부터 편리하게 결제가 가능합니다.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "카드 정보가 저장되었습니다.\n이제부터 편리하게 결제가 가능합니다.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Card info has just saved.\nConvenient payment is available from now on.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "卡信息刚刚保存\n从现在起可以方便地付款。";
            else alertStr = "Card info has just saved.\nConvenient payment is available from now on.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

            //박스콜라이더 비활성
            DisableBoxCollider2D(cardInfoPanel_contentsDetail);

            //패널 비활성 코루틴 시작
            fadeInOut.FadeOut(cardInfoPanel_contentsDetail, fadeSpeed);

            //지금 panel 정보 알려주기
            currentPanelDistinguisher.CurrentPanelIs(contentsDetailPanel);

            //(이전 패널) 박스콜라이더 활성 코루틴 시작
            StartCoroutine(EnableBoxCollider2D(contentsDetailPanel));

            // Clearing comes last because the save and the masked copy above still read these
            // fields.
            InitializeCardInfo();
        } else {//아닐 경우
            // Any successful reply without "tok" counts as an unsupported card; the entries stay
            // as typed so the user can correct them.
            Debug.Log("지원하지 않는 카드입니다. 지원하는 카드로 다시 입력해주세요.");

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "지원하지 않는 카드입니다.\n지원하는 카드로 다시 입력해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Card not supported.\nInput another card we support.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "卡不支持输入我们支持的另一张卡。";
            else alertStr = "Card not supported.\nInput another card we support.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
        }
        // Stops the spinner on both success paths; the error path above stopped it before
        // returning.
        loadingImgCtrl.CancelRotating();
    }

    /// <summary>
    /// Asks the server which brand the partial card number belongs to; offline it records the state
    /// and alerts instead, and leaves the logos unchanged.
    /// </summary>
    public void CheckCardCompany() {
        if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
            Save.SaveBool("network_connected", false);

            string alertStr = string.Empty;
            if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
            else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "No network connected.\nNetwork connection needs to be checked.";
            else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "没有网络连接。需要检查网络连接。";
            else alertStr = "No network connected.\nNetwork connection needs to be checked.";
            alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);

            return;
        }

        InvokeRepeating("SimultaneousUse_cardCompany", 0.0f, 0.01f);
    }

    /// <summary>
    /// Same claim-then-cancel pattern as SimultaneousUse_createToken, so the two lookups never post
    /// at the same time through the helper.
    /// </summary>
    void SimultaneousUse_cardCompany() {
        if (!helper.isUsingHelper) {
            UseWWWServer_cardCompany();
            helper.isUsingHelper = true;
            CancelInvoke("SimultaneousUse_cardCompany");
        }
    }

    /// <summary>
    /// Only the card number, as typed so far, is sent for the brand check.
    /// </summary>
    void UseWWWServer_cardCompany() {
        string checkRequestUrl = "https://api.example/stripe/simple/check.php";

        Dictionary<string, string> postDataDic = new Dictionary<string, string>();
        postDataDic.Add("number", cardNumber_InputField.text);

        helper.OnHttpRequest += OnHttpRequest_cardCompany;
        helper.post(100, checkRequestUrl, postDataDic);
    }

    /// <summary>
    /// On an error the reply is only logged and the logos keep their current state; on success the
    /// helper is released and the reply's text decides the logos.
    /// </summary>
    void OnHttpRequest_cardCompany(int id, WWW www) {
        if (www.error != null) {
            Debug.Log("[Error] " + www.error);

            return;
        }

        Debug.Log(www.text);

        helper.isUsingHelper = false;

        MakeLogoVivid(www.text);
    }

    /// <summary>
    /// Maps the server's brand string to one logo to fade in and two to dim. "type_" means no brand
    /// matched: with a full 16-digit number it alerts, and with a shorter one all three logos go to
    /// a middle dim level and the method returns early.
    /// </summary>
    public void MakeLogoVivid(string logoStr) {
        GameObject targetLogo = null;
        // Filled by the matched case with the two logos that are not the brand, so both are passed
        // to one FadeOutForImage call.
        GameObject[] dimLogo = new GameObject[2];

        switch (logoStr) {
            case "type_mastercard":
                targetLogo = logo_masterCard;
                dimLogo[0] = logo_visa;
                dimLogo[1] = logo_americanExpress;
                break;
            case "type_visa":
                targetLogo = logo_visa;
                dimLogo[0] = logo_masterCard;
                dimLogo[1] = logo_americanExpress;
                break;
            case "type_ames":
                targetLogo = logo_americanExpress;
                dimLogo[0] = logo_masterCard;
                dimLogo[1] = logo_visa;
                break;

            //아무것도 없을 경우는 다시 입력을 받아야함
            case "type_":
                //input 카드 번호를 모두 쳤을 경우
                if (cardNumber_InputField.text.Length.Equals(16)) {
                    Debug.Log("결제 불가능 카드이거나 없는 카드입니다.");

                    string alertStr = string.Empty;
                    if (Application.systemLanguage.Equals(SystemLanguage.Korean)) alertStr = "결제 불가능 카드이거나 없는 카드입니다.";
                    else if (Application.systemLanguage.Equals(SystemLanguage.English)) alertStr = "Input card number is unavailable or doesn't exist.";
                    else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)) alertStr = "输入卡号不可用或不存在。";
                    else alertStr = "Input card number is unavailable or doesn't exist.";
                    alertMessageCtrl.ShowAlertMessage(alertStr, 3.0f, 0.01f);
                } else {
                    //이외는 로고를 전부 희게 만들기
                    GameObject[] allLogo = { logo_masterCard, logo_visa, logo_americanExpress };
                    // 140/255 is a lighter dim than the 80/255 used for the two non-matching logos
                    // below, so with no brand found the three logos look alike and none is lit.
                    fadeInOut.FadeOutForImage(allLogo, 140f / 255f, 0.01f);
                }
                return;
        }

        fadeInOut.FadeInForImage(targetLogo, 0.01f);
        // The matching logo fades in fully while the other two go to 80/255, so exactly one logo
        // stands out after a brand match.
        fadeInOut.FadeOutForImage(dimLogo, 80f / 255f, 0.01f);
    }

    /// <summary>
    /// Empties the four inputs; it does not reset the logo states.
    /// </summary>
    void InitializeCardInfo() {
        cardNumber_InputField.text = string.Empty;
        expiryDateMM_InputField.text = string.Empty;
        expiryDateYY_InputField.text = string.Empty;
        cvc_InputField.text = string.Empty;
    }

    //입력받은 패널의 BoxCollider들을 비활성화하는 메서드
    private void DisableBoxCollider2D(GameObject _panel) {
        // Every BoxCollider under the panel is switched off, so the panel takes no clicks until
        // EnableBoxCollider2D runs on it.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < bcs.Length; i++) {
            //박스 콜라이더 컴포넌트 비활성
            bcs[i].enabled = false;

            //ColliderItem의 _V값, _H값을 0으로 설정
            string _boxName = bcs[i].name;
            // The edge colliders named Collider_L, _R, _T and _B report to a ColliderItem on their
            // parent; its collidedNum_H and collidedNum_V are reset to 0 so old counts do not
            // carry over.
            if (_boxName.Equals("Collider_L") || _boxName.Equals("Collider_R")
                || _boxName.Equals("Collider_T") || _boxName.Equals("Collider_B")) {
                bcs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    //비교된 collidedNum_V 및 collidedNum_H가 서로 일치하지 않으면(Ex.2, 1) 박스 콜라이더 비활성화
    private IEnumerator EnableBoxCollider2D(GameObject _panel) {
        // The one-second wait gives the fade time to run before colliders come back, so the panel
        // cannot be clicked mid-fade.
        yield return new WaitForSeconds(1.0f);

        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        //먼저, 화면 상 이동에 필요한 충돌체 혹은 충돌체들을 활성화 시켜준다.
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++) {
            string _boxName = bcs[i].name;
            // At most two colliders named EnableCollider_V or EnableCollider_H are enabled; the
            // loop stops at the second so later ones with those names are left as they are.
            if (_boxName.Equals("EnableCollider_V") || _boxName.Equals("EnableCollider_H")) {
                bcs[i].enabled = true;
                ++enableColliderNum;
                if (enableColliderNum.Equals(2)) break;
            }
        }

        for (int i = 0; i < bcs.Length; i++) {
            //collided_H, collided_V 초기화
            //**주의할 것은, ColliderItem 스크립트가 박스콜라이더에 붙이는 게 아니라, 오브젝트 단계에 붙이는 경우, GetComponentsInChildren를 활용하면 오브젝트는 누락된다.
            //박스콜라이더 상으로는 3개가 나타나기 떄문에, 개수 차이가 나서 nullReferenceException이 생긴다. 따라서 무조건 박스콜라이더에 컴포넌트로 스크립트를 붙여야 한다.
            string _boxName = bcs[i].name;
            // Edge colliders reset their parent's ColliderItem counts and are switched off; the
            // ColliderItem check below still sets the final enabled state of each collider.
            if (_boxName.Equals("Collider_L") || _boxName.Equals("Collider_R")
                || _boxName.Equals("Collider_T") || _boxName.Equals("Collider_B")) {
                bcs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].gameObject.transform.parent.gameObject.GetComponent<ColliderItem>().collidedNum_V = 0;

                bcs[i].enabled = false;
            }

            // A collider carrying its own ColliderItem is enabled only when both collidedNum_H and
            // collidedNum_V equal 2, so H=2 with V=1 stays disabled; colliders without one are
            // enabled outright.
            if (bcs[i].GetComponent<ColliderItem>() != null) {//ColliderItem.cs가 붙어있는 박스콜라이더만 상호작용 활성여부를 판단함
                if (!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) {//콜라이더 충돌여부 점검 : Show와 Cover중 하나라도 감지가 덜 된 것.
                    bcs[i].enabled = false;
                } else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) {//감지가 된 것들에 대해 활성화
                    bcs[i].enabled = true;
                }
            } else {//상호작용이 필요없는 패널/오브젝트는 수평/수직충격센서 코드 빼고 활성화
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Sets every label and placeholder once at Start from the system language, with English as the
    /// fallback; language changes while running are not picked up.
    /// </summary>
    void LanguageSet() {
        switch (Application.systemLanguage) {
            case SystemLanguage.Korean:
                cardInfoText.text = "카드 등록";
                cardNumber_Text.text = "카드 번호";
                // Each placeholder is found by the child path TextArea then Placeholder under its
                // InputField, so every field's prefab needs that hierarchy or this lookup throws.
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
                expiryDate_Text.text = "到期日 (MM/YY)";
                expiryDateMM_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "MM";
                expiryDateYY_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "YY";
                cvc_Text.text = "CVC";
                cvc_InputField.transform.FindChild("TextArea").FindChild("Placeholder").GetComponent<Text>().text = "   您卡的背面的最后3位数字";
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
