/*
 * Turns gaze-cursor contact into clicks for the registration screen's controls. When a collider
 * tagged Cursor enters this object's trigger, OnTriggerEnter enlarges and tints the object, sends
 * LockOn to the cursor's front object and starts a polling loop that repeats every 0.02 s. Stored
 * settings choose which loop runs: a dwell timer, or touch and magnet-click checks. The first poll
 * that succeeds stops its own repeat and calls SelectionWork, which forwards to the
 * RegisterManager handler that matches this GameObject's name. OnTriggerExit cancels the polls and
 * undoes the size, lock and tint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VR_RegisterManager : MonoBehaviour {

	private Color originalColor = Color.white;
	private Color hoveredColor = new Color32 (51, 170, 255, 255);
	/// <summary>
	/// Dwell time summed by CursorUpdate; it is reset to 0 on enter, on exit and when it fires, so
	/// each gaze starts a fresh count.
	/// </summary>
	private float animationTime = 0;

	public RegisterManager registerManager;	
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// Dwell mode adds Time.deltaTime on each call until the sum reaches animationTimeLimit; if
	/// each call added 0.02 and the limit were 1, the fiftieth call would fire. The repeat is
	/// cancelled first so the handler runs once per gaze.
	/// </summary>
	void CursorUpdate() {
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke ("CursorUpdate");

			UncolorObject (); // unhighlighted
			SelectionWork();  // touch
		}
		else {
			animationTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// Touch mode polls a flag held by vrCursorManager and clears it, so one touch yields one
	/// selection.
	/// </summary>
	void GetTouchDownInvoke() {
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject ();
		}
	}

	/// <summary>
	/// Magnet-click mode: ResetClick consumes the click so later polls do not see it again. This
	/// runs alongside GetTouchDownInvoke, and each one cancels only its own repeat.
	/// </summary>
	void GoogleMagneticUpdate() {
		if (CardboardMagnetSensor.CheckIfWasClicked ()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();
		}
	}

	void SelectionWork() {
		vrCursorManager.MakeUIObj_Original (gameObject);

		if (name.Equals ("Button_back")) {
			registerManager.OnClickBackButton ();
		}

		else if (name.Equals ("Button_close")) {
			registerManager.OnClickCloseButton ();
		}

		else if (name.Equals ("Email_InputField")) {
			registerManager.OnClickEmailInputField ();
		}

		else if (name.Equals ("Password_InputField")) {
			registerManager.OnClickPasswordInputField ();
		}

		else if (name.Equals ("ConfirmPassword_InputField")) {
			registerManager.OnClickConfirmPasswordInputField ();
		}

		else if (name.Equals ("Button_findPassword")) {
			registerManager.OnClickFindPasswordButton ();
		}

		else if (name.Equals ("Button_confirm")) {
			registerManager.OnClickConfirmButton ();
		}

		else if (name.Equals ("Button_login")) {
			registerManager.OnClickLoginButton ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0; 
			// A camMode of 1 or the select_option setting starts both click polls; otherwise the
			// dwell timer runs. OnTriggerExit repeats this test so it cancels what was started.
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0.0f, 0.02f);
			}
			// highlighted
			vrCursorManager.MakeUIObj_Larger (gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));
			ColorObject ();
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0;
			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option")) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("CursorUpdate");
			}

			vrCursorManager.MakeUIObj_Original (gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOff");
			UncolorObject ();
		}  
	}

	/// <summary>
	/// The input fields tint a direct child named UnderLine, which must exist or FindChild yields
	/// null. Button_confirm tints both its Image and its Text_confirm child. Each branch here needs
	/// a matching branch in UncolorObject.
	/// </summary>
	void ColorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("Button_back")) {
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Email_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Password_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("ConfirmPassword_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_close")) {
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_findPassword")) {
			GetComponent<Text> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_confirm")) {
			GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_login")) {
			GetComponent<Text> ().color = hoveredColor;
		}
	}

	void UncolorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("Button_back")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Email_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Password_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("ConfirmPassword_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_close")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_findPassword")) {
			GetComponent<Text> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_confirm")) {
			GetComponent<Image> ().color = originalColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_login")) {
			GetComponent<Text> ().color = originalColor;
		}
	}

}
