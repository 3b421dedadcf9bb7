/*
 * Labels the sales slip button in the system language on Start. When the button is clicked, it
 * plays the click sound and shows a localized alert telling the user to check their email. Korean,
 * English and Simplified Chinese have their own text, and any other language falls back to
 * English.
 */
using UnityEngine;
using UnityEngine.UI;

public class SalesSlipManager : MonoBehaviour {

	public string receiptUrl;
	
	public Text salesSlipText;
	public AlertMessageCtrl alertMessageCtrl;
	public SoundCtrl soundCtrl;
	
	void Start(){
		
		LanguageSet();

	}

	public void OnClickSalesSlipButton(){
		
		soundCtrl.ClickPlay();
		
		string checkMail = string.Empty;
		
		if( Application.systemLanguage.Equals( SystemLanguage.Korean ) ){
			
			checkMail = "전송된 메일을 확인해주세요.";
			
		}
		else if( Application.systemLanguage.Equals( SystemLanguage.English ) ){
			
			checkMail = "Check the email that's just sent.";
			
		}
		
		else if( Application.systemLanguage.Equals( SystemLanguage.ChineseSimplified ) ){
			
			checkMail = "检查刚发送的电子邮件。";
			
		}

		
		else{
			
			checkMail = "Check the email that's just sent.";
			
		}

		
		// The message is shown with the same 3 and 0.01f arguments that the review screens use for
		// their alerts.
		alertMessageCtrl.ShowAlertMessage(checkMail, 3, 0.01f);
		
	}
	
	public void LanguageSet(){
		
		// Public, so it can be called again to relabel; only the text of salesSlipText changes.
		switch( Application.systemLanguage ){
			
			
			case SystemLanguage.Korean:
				salesSlipText.text = "매출 전표";
			break;
			
			
			case SystemLanguage.English:
				salesSlipText.text = "Receipt";
			break;
			
			
			case SystemLanguage.ChineseSimplified:
				salesSlipText.text = "销售发票";
			break;
			
			
			default:
				salesSlipText.text = "Receipt";
			break;
			
		}
		
	}
	
}
