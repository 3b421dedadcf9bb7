/*
 * Runs a card registration panel. It fills the inputs from a card saved on the device, routes each
 * input to one shared number pad, asks a server which brand a partly typed number belongs to so
 * one of three logos can be highlighted, and on confirm posts the card data to get a token. Every
 * server call goes through the WWWHelper singleton: a repeating invoke waits until
 * helper.isUsingHelper is false, sets it true, posts, and the success handler clears it again. A
 * token reply saves the card under "card"+member_id as number, month, year and cvc, the same order
 * Start reads back. Panel changes turn input off on the panel being left at once and turn it on
 * for the next panel one second later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CardInfoManager : MonoBehaviour {

	public FadeInOut fadeInOut;
	/// <summary>
	/// Panel that the back button and a successful registration fade back to.
	/// </summary>
	public GameObject myInfoPanel;              // my info panel to go back
	public GameObject cardInfoPanel;            // card info panel
	public GameObject keyboardPanel_public;     // qwerty Keyboard panel_public
	public GameObject numberKeyboardPanel_public;  // number pad panel
	public Text cardInfoText;                   // card info text in card info panel
	public Text cardNumber_Text;                // card number text
	public Text cardCompany_Text;               // card company text
	public Text expiryDate_Text;                // expiry date text
	public Text cvc_Text;                       // cvc text
	public Text text_confirm;                   // confirm text
	/// <summary>
	/// Its BoxCollider is turned off whenever the number pad is opened from this panel.
	/// </summary>
	public GameObject upperCursorOnOffButton;   // for Upper/Lower("shift") Cursor On/Off Button

	/// <summary>
	/// Shows the saved card number with positions 6 to 11 replaced by '*'.
	/// </summary>
	public Text cardInfo_ButtonText;      // shows user input card info
	// InputFields
	public InputField cardNumber_InputField;    //   "             card number
	public InputField expiryDateMM_InputField;  //   "             expiry date (MM)
	public InputField expiryDateYY_InputField;  //   "             expiry date (YY)
	public InputField cvc_InputField;           //   "             CVC number

	// Variables of each card company logo
	public GameObject logo_masterCard;          
	public GameObject logo_visa;
	public GameObject logo_americanExpress;

	// string variables
	private string returnedValue;
	/// <summary>
	/// Month sent to the server with any leading zero removed; the success handler also saves this
	/// value, so the stored month can be one character long.
	/// </summary>
	private string exp_month;
	/// <summary>
	/// Whole reply text from the token request, kept only when it contains "tok".
	/// </summary>
	public string tokenVal;

	// script
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public LoadingImgCtrl loadingImgCtrl;
	public AlertMessageCtrl alertMessageCtrl; 
	public KeyboardManager keyboardManager;
	public SoundCtrl soundCtrl;

	/// <summary>
	/// Fade speed for the card panel; the number pad openers pass the same 0.001f as a literal.
	/// </summary>
	private float fadeSpeed = 0.001f;

	// WWWHelper
	public WWWHelper helper;

	/// <summary>
	/// LanguageSet runs before the saved card is loaded. The inputs are only filled when an array
	/// is stored for the current member_id.
	/// </summary>
	private void Start(){
		LanguageSet ();
		if(Load.LoadStringArray("card"+Load.LoadString("member_id")).Length > 0){
			GetCardInfoFromLocal ();
		}
	}

	// when there's card info saved locally
	private void GetCardInfoFromLocal(){
		// save card number
		cardNumber_InputField.text = Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [0];
		// Masks by position, not by digit count: for "1234567812345678", indexes 6 to 11 become
		// '*' and give "123456******5678". The input field keeps every digit; only the button text
		// is masked. A number of six or fewer characters is shown unchanged.
		char[] temp = cardNumber_InputField.text.ToCharArray ();
		cardInfo_ButtonText.text = string.Empty;
		// put mosaic
		for (int i = 0; i < temp.Length; i++) {
			if (i >= 6 && i < 12) {
				temp [i] = '*';
			}
			cardInfo_ButtonText.text += temp [i];
		}

		// save expiry date month
		if (Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [1].Length.Equals (1)) {
			// The stored month has no leading zero, so a one-character month such as "3" is padded
			// back to "03" to fit the two-character MM field.
			expiryDateMM_InputField.text = "0" + Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [1];
		} else {
			// The year was saved as "20"+YY, so the Substring(2, 2) that follows gets back the two
			// typed digits: "2027" gives "27". A stored year shorter than four characters would
			// throw there.
			expiryDateMM_InputField.text = Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [1];
		}

		// save expiry date year
		expiryDateYY_InputField.text = Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [2].Substring (2, 2);

		// save cvc
		cvc_InputField.text = Load.LoadStringArray ("card" + Load.LoadString ("member_id")) [3];
	}
		
	// Back Button Func
	// called by "PressedBackButton" script
	public void OnClickBackButton(){
		// Colliders are turned off before the fade so nothing on the card panel reacts while it
		// fades out. myInfoPanel becomes the current panel at once, but its colliders only come
		// back after the one-second wait in EnableBoxCollider2D.
		soundCtrl.ClickPlay ();

		DisableBoxCollider2D (cardInfoPanel);

		// fade out cardInfoPanel
		fadeInOut.FadeOut (cardInfoPanel, fadeSpeed);
		currentPanelDistinguisher.CurrentPanelIs (myInfoPanel);
		StartCoroutine (EnableBoxCollider2D (myInfoPanel));
	}
		
	// check only digits typed on InputField when value is changed
	public void OnValueChangedCardNumber(){
		// An empty field returns here, before the last character is read, so an empty array is
		// never indexed.
		if(cardNumber_InputField.text.Length.Equals(0)){
			return;
		}
		char[] temp = cardNumber_InputField.text.ToCharArray ();
		int temp_ascii = 0;
		if (temp != null) {
			// Only the newest character is checked, because the pad adds one key at a time. Codes
			// 48 to 57 are '0' to '9'.
			temp_ascii = System.Convert.ToInt32 (temp [temp.Length - 1]);
		}

		if (temp_ascii < 48 || temp_ascii > 57) {
			Debug.Log ("숫자만 입력하세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "숫자만 입력하세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Digits only.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "仅数字。";
			} else {
				tempString = "Digits only.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 2f, 0.01f);
			// One bad key clears the whole field, not just that key.
			cardNumber_InputField.text = string.Empty;
		}

		// `temp` still holds the text from before any clearing. The brand lookup only runs at
		// these lengths: typing 16 digits sends requests at lengths 1, 4, 8, 12 and 16, not once
		// per key.
		if (temp.Length.Equals (0) || temp.Length.Equals (1) || temp.Length.Equals (4)|| temp.Length.Equals (8)|| temp.Length.Equals (12)|| temp.Length.Equals (16)) {
			CheckCardCompany ();
		}
	}

	public void OnValueChangedExpiryDateMM(){
	}

	public void OnValueChangedExpiryDateYY(){
	}

	public void OnValueChangedCVC(){
	}

	// when you click cardNumber InputField
	public void OnClickCardNumberInputField(){
		// Each member_id in the stored betaMember_id list blocks card entry: a match shows a
		// three-second alert and returns before the pad opens. Otherwise the card panel's
		// colliders go off, the shared number pad fades in, becomes the current panel and is
		// pointed at this field, and its colliders return after one second.
		soundCtrl.ClickPlay ();

		for (int i = 0; i < Load.LoadStringArray ("betaMember_id").Length; i++) {
			if (Load.LoadString ("member_id").Equals (Load.LoadStringArray ("betaMember_id") [i])) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "베타 계정은 이용하실 수 없습니다.";
					break;
				case SystemLanguage.English:
					tempString = "Not available for beta account.";
					break;
				case SystemLanguage.Chinese:
					tempString = "不适用于测试版帐户。";
					break;
				default:
					tempString = "Not available for beta account.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
				return;
			}
		}
		DisableBoxCollider2D (cardInfoPanel);
		fadeInOut.FadeIn (numberKeyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (numberKeyboardPanel_public);
		// The pad writes into whichever InputField was last assigned here, so the four click
		// handlers differ only in this line.
		numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl> ().KeyBoardInputField = cardNumber_InputField;
		StartCoroutine (EnableBoxCollider2D (numberKeyboardPanel_public));
		// The upper/lower cursor button stays unclickable while the number pad is in use.
		upperCursorOnOffButton.GetComponent<BoxCollider> ().enabled = false;
	}

	// when you click expiryDateMM InputField
	public void OnClickExpiryDateMMInputField(){
		// Same beta check and pad opening as the card number handler, but the pad is pointed at
		// the MM field.
		soundCtrl.ClickPlay ();

		for (int i = 0; i < Load.LoadStringArray ("betaMember_id").Length; i++) {
			if (Load.LoadString ("member_id").Equals (Load.LoadStringArray ("betaMember_id") [i])) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "베타 계정은 이용하실 수 없습니다.";
					break;
				case SystemLanguage.English:
					tempString = "Not available for beta account.";
					break;
				case SystemLanguage.Chinese:
					tempString = "不适用于测试版帐户。";
					break;
				default:
					tempString = "Not available for beta account.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
				return;
			}
		}
		DisableBoxCollider2D (cardInfoPanel);
		fadeInOut.FadeIn (numberKeyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (numberKeyboardPanel_public);
		numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl> ().KeyBoardInputField = expiryDateMM_InputField;
		StartCoroutine (EnableBoxCollider2D (numberKeyboardPanel_public));
		upperCursorOnOffButton.GetComponent<BoxCollider> ().enabled = false;
	}

	// when you click expiryDateYY InputField
	public void OnClickExpiryDateYYInputField(){
		// Same as the card number handler, but the pad is pointed at the YY field.
		soundCtrl.ClickPlay ();

		for (int i = 0; i < Load.LoadStringArray ("betaMember_id").Length; i++) {
			if (Load.LoadString ("member_id").Equals (Load.LoadStringArray ("betaMember_id") [i])) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "베타 계정은 이용하실 수 없습니다.";
					break;
				case SystemLanguage.English:
					tempString = "Not available for beta account.";
					break;
				case SystemLanguage.Chinese:
					tempString = "不适用于测试版帐户。";
					break;
				default:
					tempString = "Not available for beta account.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
				return;
			}
		}
		DisableBoxCollider2D (cardInfoPanel);
		fadeInOut.FadeIn (numberKeyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (numberKeyboardPanel_public);
		numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl> ().KeyBoardInputField = expiryDateYY_InputField;
		StartCoroutine (EnableBoxCollider2D (numberKeyboardPanel_public));
		upperCursorOnOffButton.GetComponent<BoxCollider> ().enabled = false;
	}

	// when you click cvc_inputField
	public void OnClickCVCInputField(){
		// Same as the card number handler, but the pad is pointed at the CVC field.
		soundCtrl.ClickPlay ();

		for (int i = 0; i < Load.LoadStringArray ("betaMember_id").Length; i++) {
			if (Load.LoadString ("member_id").Equals (Load.LoadStringArray ("betaMember_id") [i])) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "베타 계정은 이용하실 수 없습니다.";
					break;
				case SystemLanguage.English:
					tempString = "Not available for beta account.";
					break;
				case SystemLanguage.Chinese:
					tempString = "不适用于测试版帐户。";
					break;
				default:
					tempString = "Not available for beta account.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
				return;
			}
		}
		DisableBoxCollider2D (cardInfoPanel);
		fadeInOut.FadeIn (numberKeyboardPanel_public, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (numberKeyboardPanel_public);
		numberKeyboardPanel_public.GetComponent<VRKeyBoard_Ctrl> ().KeyBoardInputField = cvc_InputField;
		StartCoroutine (EnableBoxCollider2D (numberKeyboardPanel_public));
		upperCursorOnOffButton.GetComponent<BoxCollider> ().enabled = false;
	}

	// when you click confirm button
	public void OnClickConfirmButton(){
		// After the beta check, fields are checked in a fixed order: number, MM, YY, CVC. Only the
		// first field still short of its characterLimit gets an alert. The token request is sent
		// only when all four are full.
		soundCtrl.ClickPlay ();

		for (int i = 0; i < Load.LoadStringArray ("betaMember_id").Length; i++) {
			if (Load.LoadString ("member_id").Equals (Load.LoadStringArray ("betaMember_id") [i])) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "베타 계정은 이용하실 수 없습니다.";
					break;
				case SystemLanguage.English:
					tempString = "Not available for beta account.";
					break;
				case SystemLanguage.Chinese:
					tempString = "不适用于测试版帐户。";
					break;
				default:
					tempString = "Not available for beta account.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
				return;
			}
		}
		// Each field must be filled exactly to the characterLimit set on its InputField, so
		// changing a limit in the scene changes what counts as complete.
		if (cardNumber_InputField.text.Length < cardNumber_InputField.characterLimit) {
			Debug.Log ("카드 번호를 모두 입력하세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "카드 번호를 모두 입력하세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "All digits of your card number required.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "您所需卡号的所有数字。";
			} else {
				tempString = "All digits of your card number required.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
		} else if (expiryDateMM_InputField.text.Length < expiryDateMM_InputField.characterLimit) {
			Debug.Log ("카드 유효기한을 입력하세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "카드 유효기한을 입력하세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Input Expiry date.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "输入到期日。";
			} else {
				tempString = "Input Expiry date.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
		} else if (expiryDateYY_InputField.text.Length < expiryDateYY_InputField.characterLimit) {
			Debug.Log ("카드 유효기한을 입력하세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "카드 유효기한을 입력하세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Input Expiry date.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "输入到期日。";
			} else {
				tempString = "Input Expiry date.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
		} else if (cvc_InputField.text.Length < cvc_InputField.characterLimit) {
			Debug.Log ("CVC를 입력하세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "CVC를 입력하세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Input CVC code.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "输入CVC代码。";
			} else {
				tempString = "Input CVC code.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
		} else {
			CreateTokenForPayment ();
		}
	}

	/// <summary>
	/// With no network it saves network_connected as false, shows an alert and returns without
	/// touching the helper or the spinner. Otherwise it starts the loading spinner, which the token
	/// reply handler stops.
	/// </summary>
	public void CreateTokenForPayment(){
		if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
			Save.SaveBool ("network_connected", false);
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "No network connected.\nNetwork connection needs to be checked.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "没有网络连接。\n需要检查网络连接。";
			} else {
				tempString = "No network connected.\nNetwork connection needs to be checked.";
			}
			alertMessageCtrl.ShowAlertMessage(tempString,3f ,0.01f);
			return;
		}
		helper = WWWHelper.Instance;

		// activate loading Image
		loadingImgCtrl.RotateLoadingImg ();
		// Checks every 0.01 seconds, starting at once, until the shared helper is free.
		InvokeRepeating ("SimultaneousUse_createToken",0.0f,0.01f);
	}
	/// <summary>
	/// Sends the request and sets the busy flag in the same call, before any other waiting invoke
	/// can see the helper as free. It then stops its own repeating invoke, so the request goes out
	/// once.
	/// </summary>
	private void SimultaneousUse_createToken(){
		if (!helper.isUsingHelper) {
			UseWWWServer_createToken ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_createToken");
		}
	}

	/* createToken parameter ---------------------
	 * number		string
	 * exp_month	string
	 * exp_year		string
	 * cvc			string
	 */
	private void UseWWWServer_createToken(){
		// The four values go as POST fields named number, cvc, exp_month and exp_year.
		string _URL = "https://payments.example/stripe/simple/create_token2.php";

		System.Collections.Generic.Dictionary<string, string> _parameters = new System.Collections.Generic.Dictionary<string, string> ();
		_parameters.Add ("number", cardNumber_InputField.text);
		_parameters.Add ("cvc", cvc_InputField.text);
		exp_month = expiryDateMM_InputField.text;
		// if the first digit is 0
		char[] tempStr = expiryDateMM_InputField.text.ToCharArray ();
		// Removes a leading zero: "07" is sent as "7", while "10" and "12" are sent unchanged.
		// Reading index 0 and 1 depends on the confirm check having filled MM to its limit.
		if (tempStr[0].Equals('0')) {
			exp_month = tempStr [1].ToString ();
		}
		Debug.Log ("exp_month: "+exp_month);
		_parameters.Add ("exp_month", exp_month);
		// The two typed year digits get a "20" prefix: "27" is sent as "2027".
		_parameters.Add ("exp_year", "20"+expiryDateYY_InputField.text);

		Debug.Log ("cvc: " + _parameters ["exp_month"]);
		Debug.Log ("cvc: " + _parameters ["exp_year"]);
		// Adds this handler to the helper's event and then posts with request id 100. The handler
		// ignores the id it receives.
		helper.OnHttpRequest += new WWWHelper.HttpRequestDelegate(OnHttpRequest_createToken);
		helper.post(100, _URL,_parameters);

	}
	/// <summary>
	/// A reply containing "tok" saves the card, masks every field and returns to the info panel.
	/// Any other successful reply shows a card-not-supported alert and keeps the entered values.
	/// </summary>
	private void OnHttpRequest_createToken(int id, WWW www)
	{
		// when Exception occured
		if(www.error!=null){
			// On a request error the spinner stops. Only errors whose text contains "500 Internal
			// Server Error" show the wrong-card alert; other errors are only logged.
			loadingImgCtrl.CancelRotating ();
			Debug.Log("[Error] "+www.error);

			// invalid card number cases
			if (www.error.Contains ("500 Internal Server Error")) {
				string tempString = string.Empty;
				switch (Application.systemLanguage) {
				case SystemLanguage.Korean:
					tempString = "잘못된 카드 정보입니다.";
					break;
				case SystemLanguage.English:
					tempString = "Wrong card information.";
					break;
				case SystemLanguage.Chinese:
					tempString = "信用卡错误。";
					break;
				default:
					tempString = "Wrong card information.";
					break;
				}
				alertMessageCtrl.ShowAlertMessage(tempString, 3f, 0.01f);
			}
			return;
		}
 		// when there's no problem while using WWW Server
		helper.isUsingHelper = false;
		// If the token value is returned from the WWW Server, this case successes.
		if(www.text.Contains("tok")){

			// if the temporary token is valid
			tokenVal = www.text;
			// The array order (number, month without leading zero, four-digit year, cvc) is the
			// index order that GetCardInfoFromLocal reads.
			Save.SaveStringArray (("card" + Load.LoadString ("member_id")),
			    new string[4]{ cardNumber_InputField.text, exp_month, ("20"+expiryDateYY_InputField.text), cvc_InputField.text });

			// The digits are copied before the field is cleared, because the loop rebuilds both
			// the button text and the input field from this copy. After this the input field holds
			// the masked number, not the real one.
			char[] tempArray_cardNumber = cardNumber_InputField.text.ToCharArray ();
			cardInfo_ButtonText.text = string.Empty;
			cardNumber_InputField.text = string.Empty;

			// put mosaic to card number
			for (int i = 0; i < tempArray_cardNumber.Length; i++) {
				// Same positions as the mask applied at load: indexes 6 to 11.
				if (i >= 6 && i < 12) {
					tempArray_cardNumber [i] = '*';
				}
				cardInfo_ButtonText.text += tempArray_cardNumber [i];
				cardNumber_InputField.text += tempArray_cardNumber [i];
			}
			// put mosaic to expiry date
			expiryDateMM_InputField.text = "**";
			// The expiry and CVC fields show asterisks from now on; their real values stay only in
			// the saved array.
			expiryDateYY_InputField.text = "**";

			// put mosaic to cvc
			cvc_InputField.text = "***";

			Debug.Log ("카드 정보가 저장되었습니다. 이제부터 편리하게 결제가 가능합니다.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "카드 정보가 저장되었습니다.\n이제부터 편리하게 결제가 가능합니다.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Card info has just saved.\nConvenient payment is available from now on.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "卡信息刚刚保存。\n从现在起可以方便地付款。";
			} else {
				tempString = "Card info has just saved.\nConvenient payment is available from now on.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
			// Leaves the panel the same way the back button does, but without the click sound.
			DisableBoxCollider2D (cardInfoPanel);
			fadeInOut.FadeOut (cardInfoPanel, fadeSpeed);
			currentPanelDistinguisher.CurrentPanelIs (myInfoPanel);
			StartCoroutine (EnableBoxCollider2D (myInfoPanel));

		}
		// if the temporary token is invalid
		else{
			// Reached when the server replies without an error but the text has no "tok".
			Debug.Log ("지원하지 않는 카드입니다. 지원하는 카드로 다시 입력해주세요.");
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "지원하지 않는 카드입니다.\n지원하는 카드로 다시 입력해주세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "Card not supported.\nInput another card we support.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "卡不支持输入我们支持的另一张卡。";
			} else {
				tempString = "Card not supported.\nInput another card we support.";
			}
			alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);
		}

		// Stops the spinner for both the saved and the not-supported case; the error path stops it
		// earlier, before returning.
		loadingImgCtrl.CancelRotating ();
	}
		
	// check Card Company / source : https://stripe.com/docs/api/php#card_object-brand
	// return value: logoStr( Visa, AmericanExpress, MasterCard, UnionPay, Discover, JCB, Diners, Unknown )
	public void CheckCardCompany(){
		// Same network check and helper wait as the token request, but no spinner is started here.
		if (Application.internetReachability.Equals(NetworkReachability.NotReachable)) {
			Save.SaveBool ("network_connected", false);
			string tempString = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				tempString = "네트워크가 연결되어 있지 않습니다.\n네트워크 상태를 확인해주세요.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				tempString = "No network connected.\nNetwork connection needs to be checked.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
				tempString = "没有网络连接。\n需要检查网络连接。";
			} else {
				tempString = "No network connected.\nNetwork connection needs to be checked.";
			}
			alertMessageCtrl.ShowAlertMessage(tempString,3f ,0.01f);
			return;
		}
		helper = WWWHelper.Instance;
		// Waits for the helper the same way as the token request.
		InvokeRepeating ("SimultaneousUse_cardCompany",0.0f,0.01f);
	}
	private void SimultaneousUse_cardCompany(){
		if (!helper.isUsingHelper) {
			UseWWWServer_cardCompany ();
			helper.isUsingHelper = true;
			CancelInvoke ("SimultaneousUse_cardCompany");
		}
	}
	private void UseWWWServer_cardCompany(){
		// Sends whatever is in the field at that moment, which may be only 1, 4, 8 or 12 digits.
		string _URL = "https://payments.example/stripe/simple/check.php";

		System.Collections.Generic.Dictionary<string, string> _parameters = new System.Collections.Generic.Dictionary<string, string> ();
		_parameters.Add ("number", cardNumber_InputField.text);
		helper.OnHttpRequest += new WWWHelper.HttpRequestDelegate(OnHttpRequest_cardCompany);
		helper.post(100, _URL,_parameters);
	}
	/// <summary>
	/// The reply body goes straight to MakeLogoVivid as the brand string.
	/// </summary>
	private void OnHttpRequest_cardCompany(int id, WWW www)
	{
		// when Exception occured
		if(www.error!=null){
			// Logs the error and returns; no logo changes.
			loadingImgCtrl.CancelRotating ();
			Debug.Log("[Error] "+www.error);
			return;
		}
		// when there's no problem while using WWW Server
		Debug.Log (www.text);
		helper.isUsingHelper = false;
		MakeLogoVivid (www.text);
	}
		
	// turn specific logo on and other logos off
	public void MakeLogoVivid(string logoStr){
		// One brand string picks the logo to brighten, and the other two logos in darkLogo are
		// dimmed.
		GameObject vividLogo = null;
		GameObject[] darkLogo = new GameObject[2];

		switch (logoStr) {
		case "type_mastercard":
			// master card path value
			vividLogo = logo_masterCard;
			darkLogo[0] = logo_visa;
			darkLogo[1] = logo_americanExpress;
			break;
		case "type_visa":
			// visa path value
			vividLogo = logo_visa;
			darkLogo[0] = logo_masterCard;
			darkLogo[1] = logo_americanExpress;
			break;
		case "type_ames":
			// ames path value
			vividLogo = logo_americanExpress;
			darkLogo[0] = logo_masterCard;
			darkLogo[1] = logo_visa;
			break;
		// A reply of "type_" means no brand was found. With a 16-character number it shows an
		// alert and leaves the logos as they are. With a shorter number all three logos fade to
		// the 0.5490196 level, which differs from the 0.3137255 used for dimmed logos. In both
		// cases it returns before the fades below.
		case "type_":
			// empty path value
			// show alert messagebox notice that it's an invalid logo
			if (cardNumber_InputField.text.Length.Equals (16)) {
				Debug.Log ("결제 불가능 카드이거나 없는 카드입니다.");
				string tempString = string.Empty;
				if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
					tempString = "결제 불가능 카드이거나 없는 카드입니다.";
				} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
					tempString = "Input card number is unavailable or doesn't exist.";
				} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {
					tempString = "输入卡号不可用或不存在。";
				} else {
					tempString = "Input card number is unavailable or doesn't exist.";
				}
				alertMessageCtrl.ShowAlertMessage (tempString, 3f, 0.01f);

			} else {
				fadeInOut.FadeOutForImage (new GameObject[3]{logo_masterCard, logo_visa, logo_americanExpress}, 0.5490196f, 0.01f);
			}
			return;
		}

		// Only the brand cases reach here, so vividLogo and both darkLogo entries are set.
		fadeInOut.FadeInForImage (vividLogo, 0.01f);
		fadeInOut.FadeOutForImage (darkLogo, 0.3137255f, 0.01f);
	}
	
	// to prevent input while fading
	private void DisableBoxCollider2D(GameObject _panel){
		// Uses GetComponentsInChildren without the include-inactive flag, so only BoxColliders on
		// active objects are turned off.
		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();
		for (int i = 0; i < bcs.Length; i++) {
			bcs [i].enabled = false;

			// make collider item property to 0
			if (bcs [i].name.Equals ("Collider_L") || bcs [i].name.Equals ("Collider_R") || bcs [i].name.Equals ("Collider_T") || bcs [i].name.Equals ("Collider_B")) {
				// The edge colliders named Collider_L, _R, _T and _B need a ColliderItem on their
				// parent. Its two counters go back to 0 so the next enable pass starts from zero.
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}
	/// <summary>
	/// The one-second wait gives the fade time to finish before the panel takes input again. The
	/// first pass turns on the colliders named EnableCollider_V and EnableCollider_H. The second
	/// pass turns every other collider on or off.
	/// </summary>
	private IEnumerator EnableBoxCollider2D(GameObject _panel){
		yield return new WaitForSeconds (1.0f);

		BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider> ();
		int enableColliderNum = 0;
		for (int i = 0; i < bcs.Length; i++) {
			if (bcs [i].name.Equals ("EnableCollider_V") || bcs [i].name.Equals ("EnableCollider_H")) {
				bcs [i].enabled = true;
				enableColliderNum++;
			}
			// The search stops once two enable colliders are on, so a third one with either name
			// stays as it was.
			if (enableColliderNum.Equals (2)) {
				break;
			}
		}

		// An edge collider is reset and turned off first. If it has no ColliderItem of its own,
		// the else branch below turns it on again in the same pass.
		for (int i = 0; i < bcs.Length; i++) {
			// make collider item property to 0 and
			if (bcs [i].name.Equals ("Collider_L") || bcs [i].name.Equals ("Collider_R") || bcs [i].name.Equals ("Collider_T") || bcs [i].name.Equals ("Collider_B")) {
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs [i].transform.parent.GetComponent<ColliderItem> ().collidedNum_V = 0;
				// disable this collider
				bcs [i].enabled = false;
			}

			// controled by ColliderItem script
			if (bcs [i].GetComponent<ColliderItem> () != null) {
				// A collider with a ColliderItem stays on only when both collidedNum_H and
				// collidedNum_V equal 2; for example, H = 2 and V = 1 turns it off.
				if (!bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) || !bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2)) {
					bcs [i].enabled = false;
				} else if (bcs [i].GetComponent<ColliderItem> ().collidedNum_H.Equals (2) || bcs [i].GetComponent<ColliderItem> ().collidedNum_V.Equals (2)) {
					bcs [i].enabled = true;
				}
			}
			// do not controled by ColliderItem script : ScrollBar items
			else {
				// A collider without a ColliderItem is always turned on here, including the two
				// enable colliders from the first pass.
				bcs [i].enabled = true;
			}
		}
	}

	// choose text depend on my language application environment
	private void LanguageSet(){
		// Korean and Chinese get their own labels; English and every other system language get the
		// same English labels.
		switch (Application.systemLanguage) {
		case SystemLanguage.Korean:
			cardInfoText.text = "카드 등록";
			cardNumber_Text.text = "카드 번호";
			// Each placeholder is found at the child path TextArea/Placeholder under its
			// InputField. If that path is missing, FindChild returns null and the GetComponent
			// call that follows throws.
			cardNumber_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "   '-' 없이 입력";
			cardCompany_Text.text = "지원하는 카드";
			expiryDate_Text.text = "유효 기간 (MM/YY)";
			expiryDateMM_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "MM";
			expiryDateYY_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "YY";
			cvc_Text.text = "CVC";
			cvc_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "  카드 뒷면 마지막 3자리";
			text_confirm.text = "카드등록";
			break;
		case SystemLanguage.English:
			cardInfoText.text = "REGISTER CARD";
			cardNumber_Text.text = "Card Number";
			cardNumber_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "   no '-' required";
			cardCompany_Text.text = "Available Card Company";
			expiryDate_Text.text = "Expiry Date (MM/YY)";
			expiryDateMM_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "MM";
			expiryDateYY_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "YY";
			cvc_Text.text = "CVC";
			cvc_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "  last 3 digits of the back of your card";
			text_confirm.text = "Done";

			break;
		case SystemLanguage.Chinese:
			cardInfoText.text = "注册卡";
			cardNumber_Text.text = "卡号";
			cardNumber_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "   不需要 '-'";
			cardCompany_Text.text = "可用卡公司";
			expiryDate_Text.text = "到期日(MM/YY)";
			expiryDateMM_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "MM";
			expiryDateYY_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "YY";
			cvc_Text.text = "CVC";
			cvc_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "  您卡的背面的最后3位数字";
			text_confirm.text = "完成";
			break;
		default:
			cardInfoText.text = "REGISTER CARD";
			cardNumber_Text.text = "Card Number";
			cardNumber_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "   no '-' required";
			cardCompany_Text.text = "Available Card Company";
			expiryDate_Text.text = "Expiry Date (MM/YY)";
			expiryDateMM_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "MM";
			expiryDateYY_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "YY";
			cvc_Text.text = "CVC";
			cvc_InputField.transform.FindChild ("TextArea").FindChild ("Placeholder").GetComponent<Text>().text = "  last 3 digits of the back of your card";
			text_confirm.text = "Done";
			break;
		}
	}
}
