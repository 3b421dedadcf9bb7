/*
 * Lets the gaze cursor pick the back and close buttons of the provider screen and passes the
 * choice to the shared ContentsProviderManager. When a Cursor-tagged collider enters the trigger,
 * the button is tinted and enlarged and 0.02 s polls start. The saved settings decide between a
 * dwell timer and touch and magnet-click checks. The first poll to fire runs SelectionWork;
 * leaving the trigger cancels the polls and restores colour and size.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_ContentsProviderManager : MonoBehaviour {

	float animationTime;

	public ContentsProviderManager contentsProviderManager;
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// Public for other scripts but hidden from the Inspector, so it can't be assigned in the
	/// editor.
	/// </summary>
	[HideInInspector]
	public GameObject currentSelectedContent;			// 현재 선택된 컨텐츠들 중 하나

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 0.6666667f, 1.0f);

	void cursorUpdate() {
		// Dwell check on summed Time.deltaTime; with 0.02 per call and a limit of 1.0 it fires on
		// about the 51st call. It uncolours the button both before and after the selection.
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
			// Resetting the shared isTouched flag limits one touch to one selection; the magnet
			// poll keeps running until exit.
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

		if (this.gameObject.name.Equals ("Button_back")) {
			contentsProviderManager.OnClickBackButton ();
		} else if (this.gameObject.name.Equals ("Button_close")) {
			contentsProviderManager.OnClickCloseButton ();
		}
	}

	// 충돌체가 트리거에 들어올 때 호출
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else if (Load.LoadBool ("select_option") == true) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else {
				InvokeRepeating ("cursorUpdate", 0.0f, 0.02f);
			}
			vrCursorManager.MakeUIObj_Larger (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt("cursorTime"));
			colorObject ();
		}
	}

	// 충돌체가 트리거에서 나갈 때 호출
	void OnTriggerExit(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			// Repeats the mode test from OnTriggerEnter so the polls it started are the ones
			// cancelled.
			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option") == true) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("cursorUpdate");
			}
			vrCursorManager.MakeUIObj_Original (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOff");
			uncolorObject ();
		}
	}

	void colorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back") || objName.Equals ("Button_close")) {
			GetComponent<Image> ().color = hoveredColor;
		}
	}

	void uncolorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back") || objName.Equals ("Button_close")) {
			GetComponent<Image> ().color = originalColor;
		}
	}
}
