/*
 * Turns a gaze cursor's contact with one card-entry element into a call on the shared
 * CardInfoManager_contentsDetail. When a collider tagged Cursor enters this object's trigger,
 * OnTriggerEnter tints and enlarges the element and starts a poll every 0.02 s. The poll is either
 * a dwell timer or touch and magnet-click checks, depending on saved settings. The first poll to
 * fire cancels itself, restores the element and runs SelectionWork, which picks the callback by
 * this GameObject's name. OnTriggerExit cancels the same polls and undoes the tint and scaling.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_CardInfoManager_contentsDetail : MonoBehaviour {

	float animationTime;

	public CardInfoManager_contentsDetail cardInfoManager_contentsDetail;
	public VRCursorManager vrCursorManager;
	public AlertMessageCtrl alertMessageCtrl;

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 0.6666667f, 1.0f);

	/// <summary>
	/// Dwell poll: adds Time.deltaTime on each call and selects once the sum reaches
	/// animationTimeLimit. With a limit of 1.0 and a deltaTime of 0.02, it fires on about the 51st
	/// call. The tint is cleared before the selection runs.
	/// </summary>
	void cursorUpdate() {
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0.0f;
			CancelInvoke ("cursorUpdate");
			uncolorObject ();
			SelectionWork ();
		} else {
			animationTime = animationTime + Time.deltaTime;
		}
	}

	void GetTouchDownInvoke() {
		// Clearing the shared isTouched flag makes one touch yield one selection. Only this poll
		// stops here, while the magnet poll runs on until exit.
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

		// Matching is on the exact GameObject name; a name with no branch gets its size restored
		// and nothing else.
		if (this.gameObject.name.Equals ("Button_back")) {
			cardInfoManager_contentsDetail.OnClickBackButton ();
		} else if (this.gameObject.name.Equals ("CardNumber_InputField")) {
			cardInfoManager_contentsDetail.OnClickCardNumberInputField ();
		} else if (this.gameObject.name.Equals ("ExpiryDateMM_InputField")) {
			cardInfoManager_contentsDetail.OnClickExpiryDateMMInputField ();
		} else if (this.gameObject.name.Equals ("ExpiryDateYY_InputField")) {
			cardInfoManager_contentsDetail.OnClickExpiryDateYYInputField ();
		} else if (this.gameObject.name.Equals ("CVC_InputField")) {
			cardInfoManager_contentsDetail.OnClickCVCInputField ();
		} else if (this.gameObject.name.Equals ("Button_confirm")) {
			cardInfoManager_contentsDetail.OnClickConfirmButton ();
		}
	}

	// 충돌체가 트리거에 들어올 때 호출
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			// A camMode of 1 or a true select_option means selection by explicit click; otherwise
			// the dwell timer runs. OnTriggerExit rereads these settings to cancel the same polls.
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
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));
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
			vrCursorManager.MakeUIObj_Original (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOff");
			uncolorObject ();
		}
	}

	void colorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back")) {
			GetComponent<Image> ().color = hoveredColor;
		} else if (objName.Equals ("CardNumber_InputField") || objName.Equals ("ExpiryDateMM_InputField") || objName.Equals ("ExpiryDateYY_InputField") ||
			objName.Equals ("CVC_InputField")) {
			// Input fields show hover on their UnderLine child, which each such object needs for
			// this lookup to succeed.
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = hoveredColor;
		} else if (objName.Equals ("Button_confirm")) {
			transform.GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = hoveredColor;
		}
	}

	void uncolorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back")) {
			GetComponent<Image> ().color = originalColor;
		} else if (objName.Equals ("CardNumber_InputField") || objName.Equals ("ExpiryDateMM_InputField") || objName.Equals ("ExpiryDateYY_InputField") ||
			objName.Equals ("CVC_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image> ().color = originalColor;
		} else if (objName.Equals ("Button_confirm")) {
			transform.GetComponent<Image> ().color = originalColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = originalColor;
		}
	}
}
