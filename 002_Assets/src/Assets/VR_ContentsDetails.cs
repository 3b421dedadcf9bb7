/*
 * Makes a content tile's thumbnail and provider picture selectable by gaze and forwards the choice
 * to the shared ContentsDetails. A collider tagged Cursor entering the trigger tints the RawImage
 * and starts 0.02 s polls, either a dwell timer or click checks picked from saved settings. Exit
 * cancels them and restores white. These elements are not enlarged on enter, though SelectionWork
 * still calls MakeUIObj_Original.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_ContentsDetails : MonoBehaviour {

	float animationTime;

	public ContentsDetails contentsDetails;
	public VRCursorManager vrCursorManager;

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 0.6666667f, 1.0f);

	void cursorUpdate() {
		// Fires once the summed Time.deltaTime reaches animationTimeLimit; at 0.02 per call and a
		// limit of 1.0, that is about the 51st call.
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0.0f;
			CancelInvoke ("cursorUpdate");
			uncolorObject ();
			SelectionWork ();
			uncolorObject ();
		} else {
			animationTime = animationTime + Time.deltaTime;
		}
	}

	void GetTouchDownInvoke() {
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;
			SelectionWork ();
			uncolorObject ();
		}
	}

	void GoogleMagneticUpdate() {
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();
			SelectionWork ();
			uncolorObject ();
		}
	} 

	void SelectionWork() {	// 커서가 UI에 닿았을 때 실행할 함수
		
		vrCursorManager.MakeUIObj_Original (this.gameObject);

		// Only Thumbnail and ProviderProfile lead anywhere; other names just get their size reset.
		if (this.gameObject.name.Equals ("Thumbnail")) {
			contentsDetails.OnClickContents ();
		} else if (this.gameObject.name.Equals ("ProviderProfile")) {
			contentsDetails.OnClickProviders ();
		}
	}

	// 충돌체가 트리거에 들어올 때 호출
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			// Click mode runs when camMode is 1 or select_option is true, and dwell mode
			// otherwise; OnTriggerExit repeats the same test.
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else if (Load.LoadBool ("select_option") == true) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else {
				InvokeRepeating ("cursorUpdate", 0.0f, 0.02f);
			}

			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt("cursorTime"));
			colorObject ();
		}
	}

	// 충돌체가 트리거에서 나갈 때 호출
	void OnTriggerExit(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option") == true) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("cursorUpdate");
			}
			vrCursorManager.cursorFront.SendMessage ("LockOff");
			uncolorObject ();
		}
	}

	void colorObject() {
		string objName = this.gameObject.name;

		// Both targets carry a RawImage, which this lookup needs.
		if (objName.Equals("Thumbnail") || objName.Equals("ProviderProfile")) {
			GetComponent<RawImage> ().color = hoveredColor;
		}
	}

	void uncolorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals("Thumbnail") || objName.Equals("ProviderProfile")) {
			GetComponent<RawImage> ().color = originalColor;
		}
	}
}
