/*
 * Makes the SalesSlip object selectable with the gaze cursor and forwards the selection to
 * SalesSlipManager. Unlike the other VR_ scripts it does not resize the object: on enter it only
 * tints the Image and locks the cursor, and on exit it undoes both. Selection comes from a dwell
 * timer or from touch and magnet-click polls, depending on stored settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_SalesSlipManager : MonoBehaviour {

	/// <summary>
	/// Has no initial value and is set only by ColorObject, so UncolorObject restores a
	/// half-transparent blue after a hover rather than white.
	/// </summary>
	private Color originalColor;
	private Color hoveredColor = new Color32 (51, 170, 255, 255);
	private float animationTime = 0;

	public SalesSlipManager salesSlipManager;	
	public VRCursorManager vrCursorManager;

	void CursorUpdate() {
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke ("CursorUpdate");

			UncolorObject (); // unhighlighted
			SelectionWork();  // touch
			UncolorObject (); 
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
			UncolorObject();
		}
	}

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

		// Only the exact name SalesSlip has an action; any other name does nothing beyond the size
		// reset.
		if (name.Equals ("SalesSlip")) {
			salesSlipManager.OnClickSalesSlipButton ();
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

			vrCursorManager.cursorFront.SendMessage ("LockOff");
			UncolorObject ();
		}  
	}

	void ColorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("SalesSlip")) {
			// The rest colour is the hover blue with alpha 140, about 0.55 opacity, so the slip
			// stays faintly tinted when not hovered.
			originalColor = new Color32 (51, 170, 255, 140);
			GetComponent<Image> ().color = hoveredColor;
		}
	}

	void UncolorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("SalesSlip")) {
			GetComponent<Image> ().color = originalColor;
		}
	}

}
