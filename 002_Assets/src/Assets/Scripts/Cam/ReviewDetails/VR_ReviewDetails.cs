/*
 * Forwards gaze-cursor selections on review items to ReviewDetails, using the same dwell, touch
 * and magnet-click polling as the other VR_ scripts but with no colour change. OnTriggerEnter
 * enlarges the object, starts the polls and locks the cursor. The first poll that succeeds calls
 * SelectionWork, which acts on the names Review or Answer. OnTriggerExit cancels the polls and
 * restores size and lock.
 */
using UnityEngine;

public class VR_ReviewDetails : MonoBehaviour {

	private float animationTime = 0;
	public ReviewDetails reviewDetails;
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// Fires once the summed Time.deltaTime reaches animationTimeLimit. The repeat is cancelled
	/// first, so the cursor must leave and re-enter before the object can be selected again.
	/// </summary>
	void CursorUpdate() {
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke ("CursorUpdate");
			SelectionWork ();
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
		}
	}

	void GoogleMagneticUpdate() {
		if (CardboardMagnetSensor.CheckIfWasClicked ()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork ();
		}
	}

	void SelectionWork() {
		vrCursorManager.MakeUIObj_Original (gameObject);

		if (name.Equals ("Review")) {
			reviewDetails.OnClickReview ();
		}

		else if (name.Equals ("Answer")) {
			reviewDetails.OnClickAnswer ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0; 
			// Both a camMode of 1 and select_option turn on the click polls; OnTriggerExit repeats
			// the same test to cancel them.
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

		}  
	}
}
