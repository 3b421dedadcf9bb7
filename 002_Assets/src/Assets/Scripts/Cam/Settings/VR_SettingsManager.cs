/*
 * Connects gaze-cursor hover on the settings menu to SettingsManager for a close button and four
 * menu entries. On entering the Cursor trigger the object is enlarged and tinted blue, and the
 * cursor front is sent LockOn with the stored cursorTime. A poll that repeats every 0.02 s then
 * waits for a dwell timeout or for a touch or magnet click. Whichever fires first cancels its own
 * repeat, calls SelectionWork to run the matching handler and removes the tint. Leaving the
 * trigger cancels the polls and restores size, lock and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_SettingsManager : MonoBehaviour {

	private Color originalColor = Color.white;
	private Color hoveredColor = new Color32 (51, 170, 255, 255);
	private float animationTime = 0;

	public SettingsManager settingsManager;	
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// Adds Time.deltaTime on each call until the sum reaches animationTimeLimit; with a limit of
	/// 1.5 and 0.02 added per call, the selection would fire on about the 75th call.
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

	void GetTouchDownInvoke() {
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject ();
		}
	}

	/// <summary>
	/// Runs alongside GetTouchDownInvoke; each stops only its own repeat, and OnTriggerExit cancels
	/// both.
	/// </summary>
	void GoogleMagneticUpdate() {
		if (CardboardMagnetSensor.CheckIfWasClicked ()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();
		}
	}

	/// <summary>
	/// Matching is by exact GameObject name, and the four menu names map to OnClickButton1 through
	/// OnClickButton4 in the order listed.
	/// </summary>
	void SelectionWork() {
		vrCursorManager.MakeUIObj_Original (gameObject);

		if (name.Equals ("Button_close")) {
			settingsManager.OnClickCloseButton ();
		}

		else if (name.Equals ("Button_myInfo")) {
			settingsManager.OnClickButton1_myInfo ();
		}

		else if (name.Equals ("Button_purchaseList")) {
			settingsManager.OnClickButton2_purchaseList ();
		}

		else if (name.Equals ("Button_appSettings")) {
			settingsManager.OnClickButton3_appSettings ();
		}

		else if (name.Equals ("Button_customerService")) {
			settingsManager.OnClickButton4_customerService ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0; 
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
	/// Button_close tints its Image, while the menu entries tint a Text component that must be on
	/// the same object. UncolorObject mirrors each branch with white.
	/// </summary>
	void ColorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("Button_close")) {
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_myInfo")) {
			GetComponent<Text> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_purchaseList")) {
			GetComponent<Text> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_appSettings")) {
			GetComponent<Text> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_customerService")) {
			GetComponent<Text> ().color = hoveredColor;
		}
	}

	void UncolorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("Button_close")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_myInfo")) {
			GetComponent<Text> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_purchaseList")) {
			GetComponent<Text> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_appSettings")) {
			GetComponent<Text> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_customerService")) {
			GetComponent<Text> ().color = originalColor;
		}
	}

}
