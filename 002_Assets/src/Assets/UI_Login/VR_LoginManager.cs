/*
 * Lets a gaze cursor operate the login screen's close, register, confirm and find-password buttons
 * and its e-mail and password fields. Entering this object's trigger with the object tagged Cursor
 * enlarges and tints it and starts polling, either for dwell time or for a touch and a Cardboard
 * magnet click. Any completed poll runs SelectionWork, which resizes the object back and calls the
 * loginManager handler matching gameObject.name. Exit cancels polling, restores size and restores
 * colors. Unlike the other screens, the cursor's LockOn and LockOff messages are only sent in
 * dwell mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_LoginManager : MonoBehaviour
{
	/// <summary>
	/// Dwell seconds so far; reset on enter, exit and on reaching the limit.
	/// </summary>
	float animationTime;
	Color originalColor = Color.white;
	Color hoveredColor = new Color(0.2f, 0.66666666f, 1.0f);

	public LoginManager loginManager;
	public VRCursorManager vrCursorManager;
	
	/// <summary>
	/// Called every 0.02 s in dwell mode; once animationTime reaches animationTimeLimit, it cancels
	/// itself, restores colors and then selects, so the handler runs with the normal colors already
	/// set.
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
	/// Touch and magnet polls run side by side; each cancels only its own invoke, so the other
	/// keeps polling until the cursor leaves.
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

	void GoogleMagneticUpdate()
	{
		// Resetting the sensor's click right after reading it stops the same magnet pull from also
		// counting for the next check.
		if(CardboardMagnetSensor.CheckIfWasClicked())
		{
			CancelInvoke("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick();
			
			SelectionWork();
			UncolorObject();
		}
	}

	void SelectionWork()
	{
		vrCursorManager.MakeUIObj_Original(gameObject);

		// Dispatch is by exact object name; an object whose name matches none of these is only
		// resized back.
		if(gameObject.name.Equals("Button_close")) loginManager.OnClickCloseButton();
		else if(gameObject.name.Equals("Email_InputField")) loginManager.OnClickEmailInputField();
		else if(gameObject.name.Equals("Password_InputField")) loginManager.OnClickPasswordInputField();
		else if(gameObject.name.Equals("Button_register")) loginManager.OnClickRegisterButton();
		else if(gameObject.name.Equals("Button_confirm")) loginManager.OnClickConfirmButton();
		else if(gameObject.name.Equals("Button_findPassword")) loginManager.OnClickFindPasswordButton();
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Cursor"))
		{
			animationTime = 0.0f;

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
				// Passes the saved cursorTime setting to the front cursor's LockOn receiver; only
				// sent on the dwell path, and OnTriggerExit mirrors this with LockOff.
				vrCursorManager.cursorFront.SendMessage("LockOn", Load.LoadInt("cursorTime"));
			}

			vrCursorManager.MakeUIObj_Larger(gameObject);
			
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
				vrCursorManager.cursorFront.SendMessage("LockOff");
			}
			
			vrCursorManager.MakeUIObj_Original(gameObject);

			UncolorObject();
		}
	}

	/// <summary>
	/// Tints the part that shows focus for each kind of element: the image for the close button,
	/// the child UnderLine for input fields, the Text for link-style buttons, and both image and
	/// child Text_confirm for the confirm button.
	/// </summary>
	void ColorObject()
	{
		string objectName = gameObject.name;
		
		if(objectName.Equals("Button_close"))
		{
			GetComponent<Image>().color = hoveredColor;
		}
		else if(objectName.Equals("Email_InputField") || objectName.Equals("Password_InputField"))
		{
			// FindChild needs a direct child named UnderLine under each input field.
			transform.FindChild("UnderLine").GetComponent<Image>().color = hoveredColor;
		}
		else if(objectName.Equals("Button_register") || objectName.Equals("Button_findPassword"))
		{
			GetComponent<Text>().color = hoveredColor;
		}
		else if(objectName.Equals("Button_confirm"))
		{
			GetComponent<Image>().color = hoveredColor;
			transform.FindChild("Text_confirm").GetComponent<Text>().color = hoveredColor;
		}
	}
	
	/// <summary>
	/// Restores exactly the parts ColorObject tints, always to white.
	/// </summary>
	void UncolorObject()
	{
		string objectName = gameObject.name;
		
		if(objectName.Equals("Button_close"))
		{
			GetComponent<Image>().color = originalColor;
		}
		else if(objectName.Equals("Email_InputField") || objectName.Equals("Password_InputField"))
		{
			transform.FindChild("UnderLine").GetComponent<Image>().color = originalColor;
		}
		else if(objectName.Equals("Button_register") || objectName.Equals("Button_findPassword"))
		{
			GetComponent<Text>().color = originalColor;
		}
		else if(objectName.Equals("Button_confirm"))
		{
			GetComponent<Image>().color = originalColor;
			transform.FindChild("Text_confirm").GetComponent<Text>().color = originalColor;
		}
	}
}
