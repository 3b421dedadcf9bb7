/*
 * Drives gaze selection of the start-scene keyboard's close button. When an object tagged Cursor
 * enters this object's trigger, it enlarges and tints the button, locks the cursor and starts
 * polling: for a dwell timeout, or for a screen touch and a Cardboard magnet click. Whichever poll
 * completes calls SelectionWork, which shrinks the object and, for an object named Button_close,
 * forwards the click to keyboardManager_StartScene. Leaving the trigger cancels the polling and
 * restores size, cursor lock and color. animationTime is shared by the enter, exit and dwell
 * paths, and each of them resets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_KeyboardManager_StartScene : MonoBehaviour
{
	/// <summary>
	/// Seconds of dwell gathered while the cursor stays inside; compared against
	/// vrCursorManager.animationTimeLimit.
	/// </summary>
	float animationTime;
	Color originalColor = Color.white;
	Color hoveredColor = new Color(0.2f, 0.66666666f, 1.0f);

	public KeyboardManager_StartScene keyboardManager_StartScene;
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// Dwell poll, repeated every 0.02 s. Each call adds the frame's Time.deltaTime, so with a
	/// limit of 1.0 and 0.02 s frames selection fires after about 50 calls. The poll cancels itself
	/// before selecting so the click fires once per entry.
	/// </summary>
	void CursorUpdate()
	{
		if(animationTime >= vrCursorManager.animationTimeLimit)
		{
			animationTime = 0.0f;
			
			CancelInvoke("CursorUpdate");
			UncolorObject();
			SelectionWork();
			UncolorObject();
		}
		else
		{
			animationTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Touch poll: clearing isTouched consumes the shared flag, so a later poll on this or another
	/// object does not act on the same touch.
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
		
		// Names other than Button_close only get the resize back.
		if(gameObject.name.Equals("Button_close"))
		{	
			keyboardManager_StartScene.OnClickCloseButton_public();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Cursor"))
		{
			animationTime = 0.0f;

			// A camMode of 1 or a true select_option both choose touch and magnet polling; any
			// other combination uses the dwell timer.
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

	void ColorObject()
	{
		string objectName = gameObject.name;

		if(objectName.Equals("Button_close"))
		{
			GetComponent<Image>().color = hoveredColor;
		}
	}

	void UncolorObject()
	{
		string objectName = gameObject.name;

		if(objectName.Equals("Button_close"))
		{
			GetComponent<Image>().color = originalColor;
		}
	}
}
