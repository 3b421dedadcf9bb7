/*
 * Lets a gaze cursor operate the my-info screen: back, close, confirm, delete-account and
 * change-password buttons, the card-info and job buttons, and the e-mail, phone and personal-info
 * fields. The cursor entering the trigger starts dwell polling or touch and magnet polling by
 * saved settings, enlarges the object, locks the cursor and tints it. A completed poll calls
 * SelectionWork, which restores size and calls the myInfoManager handler for gameObject.name.
 * ColorObject also records in originalColor the color to return to, because the card-info and job
 * buttons are not white at rest; UncolorObject reads that value on exit or selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_MyInfoManager : MonoBehaviour
{
	float animationTime;
	/// <summary>
	/// Rest color set by ColorObject for the hovered object; default Color until the first hover.
	/// </summary>
	Color originalColor;
	Color hoveredColor = new Color(0.2f, 0.66666666f, 1.0f);
	
	public MyInfoManager myInfoManager;
	public VRCursorManager vrCursorManager;
	public AlertMessageCtrl alertMessageCtrl;
	
	/// <summary>
	/// Dwell poll: each 0.02 s call adds Time.deltaTime; on reaching animationTimeLimit it resets,
	/// cancels itself, restores the rest color, then selects.
	/// </summary>
	void CursorUpdate()
	{
		if(animationTime >= vrCursorManager.animationTimeLimit)
		{
			animationTime = 0.0f;
			
			CancelInvoke("CursorUpdate");
			UncolorObject();
			SelectionWork();
		}
		else
		{
			animationTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Touch poll; it resets isTouched on the shared cursor manager so one touch selects once.
	/// </summary>
	void GetTouchDownInvoke()
	{
		if(vrCursorManager.isTouched)
		{
			CancelInvoke("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;
			
			SelectionWork();
			UncolorObject();
		}
	}

	/// <summary>
	/// Magnet poll; the sensor click is reset as soon as it is read.
	/// </summary>
	void GoogleMagneticUpdate()
	{
		if(CardboardMagnetSensor.CheckIfWasClicked())
		{
			CancelInvoke("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick();
			
			SelectionWork();
			UncolorObject();
		}
	}

	/// <summary>
	/// Resizes the object back, then dispatches by exact name; names matching no branch only get
	/// the resize.
	/// </summary>
	void SelectionWork()
	{
		vrCursorManager.MakeUIObj_Original(gameObject);

		if(gameObject.name.Equals("Button_back"))
		{
			myInfoManager.OnClickBackButton();
		}
		else if(gameObject.name.Equals("Button_close"))
		{
			myInfoManager.OnClickCloseButton();
		}
		else if(gameObject.name.Equals("PersonalInfo_InputField"))
		{
		}
		else if(gameObject.name.Equals("Email_InputField"))
		{
			myInfoManager.OnClickEmailInputField();
		}
		else if(gameObject.name.Equals("CardInfo_Button"))
		{
			myInfoManager.OnClickCardInfoButton();
		}
		else if(gameObject.name.Equals("PhoneNumber_InputField"))
		{
			myInfoManager.OnClickPhoneNumberInputField();
		}
		else if(gameObject.name.Equals("Job_Button"))
		{
			myInfoManager.OnClickJobButton();
		}
		else if(gameObject.name.Equals("Button_deleteAccount"))
		{
			myInfoManager.OnClickDeleteAccountButton();
		}
		else if(gameObject.name.Equals("Button_confirm"))
		{
			myInfoManager.OnClickConfirmButton();
		}
		else if(gameObject.name.Equals("Button_changePassword"))
		{
			myInfoManager.OnClickChangePasswordButton();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Cursor"))
		{
			animationTime = 0.0f;

			// camMode 1 or a true select_option starts touch and magnet polling; any other setting
			// starts the dwell poll.
			if(Load.LoadInt("camMode").Equals(1))
			{
				InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
			}
			else if(Load.LoadBool("select_option"))
			{
				InvokeRepeating("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating("GoogleMagneticUpdate", 0.0f, 0.02f);
			}
			else
			{
				InvokeRepeating("CursorUpdate", 0.0f, 0.02f);
			}

			vrCursorManager.MakeUIObj_Larger(gameObject);
			vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
			
			ColorObject();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.CompareTag("Cursor"))
		{
			animationTime = 0.0f;

			if(Load.LoadInt("camMode").Equals(1))
			{
				CancelInvoke("GetTouchDownInvoke");
				CancelInvoke("GoogleMagneticUpdate");
			}
			else if(Load.LoadBool("select_option"))
			{
				CancelInvoke("GetTouchDownInvoke");
				CancelInvoke("GoogleMagneticUpdate");
			}
			else
			{
				CancelInvoke("CursorUpdate");
			}
			vrCursorManager.MakeUIObj_Original(gameObject);
			vrCursorManager.cursorFront.SendMessage("LockOff");
			UncolorObject();
		}
	}
	
	/// <summary>
	/// Sets originalColor before tinting, so it must run on entry before any UncolorObject call for
	/// the rest color to match this object.
	/// </summary>
	void ColorObject()
	{
		string objectName = gameObject.name;
		
		if(objectName.Equals("Button_back") || objectName.Equals("Button_close"))
		{
			originalColor = Color.white;
			GetComponent<Image>().color = hoveredColor;
		}
		else if(objectName.Equals("PersonalInfo_InputField") || objectName.Equals("Email_InputField") || objectName.Equals("PhoneNumber_InputField"))
		{
			originalColor = Color.white;
			transform.FindChild("UnderLine").GetComponent<Image>().color = hoveredColor;
		}
		else if(objectName.Equals("CardInfo_Button") || objectName.Equals("Job_Button"))
		{
			// Card-info and job buttons rest on a semi-transparent black image instead of white;
			// e.g. hovering Job_Button stores this color, and UncolorObject later puts it back on
			// the image.
			originalColor = new Color(0, 0, 0, 0.21568627450980393f);
			GetComponent<Image>().color = hoveredColor;
		}
		else if(objectName.Equals("Button_deleteAccount") || objectName.Equals("Button_changePassword"))
		{
			// These two buttons are tinted through their own Text rather than an Image.
			originalColor = Color.white;
			transform.GetComponent<Text>().color = hoveredColor;
		}
		else if(objectName.Equals("Button_confirm"))
		{
			originalColor = Color.white;
			transform.GetComponent<Image>().color = hoveredColor;
			transform.FindChild("Text_confirm").GetComponent<Text>().color = hoveredColor;
		}
	}
	
	/// <summary>
	/// Writes originalColor back to the same parts ColorObject tinted, matching by name.
	/// </summary>
	void UncolorObject()
	{
		string objectName = gameObject.name;
		
		if(objectName.Equals("Button_back") || objectName.Equals("Button_close"))
		{
			GetComponent<Image>().color = originalColor;
		}
		else if(objectName.Equals("PersonalInfo_InputField") || objectName.Equals("Email_InputField") || objectName.Equals("CardInfo_InputField") || objectName.Equals("PhoneNumber_InputField"))
		{
			transform.FindChild("UnderLine").GetComponent<Image>().color = originalColor;
		}
		else if(objectName.Equals("CardInfo_Button") || objectName.Equals("Job_Button"))
		{
			GetComponent<Image>().color = originalColor;
		}
		else if(objectName.Equals("Button_deleteAccount") || objectName.Equals("Button_changePassword"))
		{
			transform.GetComponent<Text>().color = originalColor;
		}
		else if(objectName.Equals("Button_confirm"))
		{
			transform.GetComponent<Image>().color = originalColor;
			transform.FindChild("Text_confirm").GetComponent<Text>().color = originalColor;
		}
	}
}
