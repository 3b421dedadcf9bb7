/*
 * Handles gaze-cursor selection for the content-detail screen and forwards it to the shared
 * ContentsDetailManager. On a collider tagged Cursor, OnTriggerEnter enlarges the element, tints
 * it through colorObject and starts 0.02 s polls. These are a dwell timer, or touch and
 * magnet-click checks when saved settings ask for clicks. When a poll fires, SelectionWork calls
 * the manager method named by this GameObject, and uncolorObject restores the look. originalColor
 * is chosen per element inside colorObject and read back by uncolorObject, so the two must run in
 * that order.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_ContentsDetailManager : MonoBehaviour {

	float animationTime;

	public ContentsDetailManager contentsDetailManager;
	public VRCursorManager vrCursorManager;

	/// <summary>
	/// No initializer: colorObject assigns the rest colour for the hovered element, so until the
	/// first hover this holds the default Color value.
	/// </summary>
	Color originalColor;
	Color hoveredColor = new Color (0.2f, 0.6666667f, 1.0f);

	/// <summary>
	/// Dwell poll. animationTime gains Time.deltaTime each call; at 0.02 per call against a limit
	/// of 1.0, it selects on about the 51st call. The element is uncoloured both before and after
	/// SelectionWork.
	/// </summary>
	void cursorUpdate() {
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
		// isTouched is a flag on the shared VRCursorManager, and clearing it keeps one touch to
		// one selection. Only this poll is cancelled here.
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

		// Dispatch is by exact GameObject name; a name with no branch has its size restored but
		// triggers no callback.
		if (this.gameObject.name.Equals ("Button_back")) {
			contentsDetailManager.OnClickBackButton ();
		} else if (this.gameObject.name.Equals ("Button_close")) {
			contentsDetailManager.OnClickCloseButton ();
		} else if (this.gameObject.name.Equals ("ProviderProfile")) {
			contentsDetailManager.OnClickProviderButton ();
		} else if (this.gameObject.name.Equals ("PlayButton")) {
			contentsDetailManager.OnClickPlayButton ();
		} else if (this.gameObject.name.Equals ("Button_deleteContents")) {
			contentsDetailManager.OnClickDeleteContentsButton ();
		} else if (this.gameObject.name.Equals ("Button_contentsDescription")) {
			contentsDetailManager.OnClickContentsDescriptionButton();
		}  else if (this.gameObject.name.Equals ("Button_screenShot")) {
			contentsDetailManager.OnClickScreenShotButton();
		} else if (this.gameObject.name.Equals ("Button_reviewnAnswer")) {
			contentsDetailManager.OnClickReviewnAnswerButton();
		} else if (this.gameObject.name.Equals ("AddReview_Button")) {
			contentsDetailManager.OnClickAddReviewButton();
		}
	}

	// 충돌체가 트리거에 들어올 때 호출
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0.0f;
			// Setting camMode to 1 or select_option to true switches from dwell to explicit
			// clicks. Both click paths start the same two polls.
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
			// Must rebuild the same choice as OnTriggerEnter to cancel the polls it started.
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
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
		} else if (objName.Equals ("ShopButton")) {
			originalColor = Color.white;
			// Shop and MyVR buttons tint a child image and a child text, so both children must
			// exist under these exact names.
			transform.FindChild ("ShopButtonImg").GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("ShopButtonText").GetComponent<Text> ().color = hoveredColor;
		} else if (objName.Equals ("MyVRButton")) {
			originalColor = Color.white;
			transform.FindChild ("MyVRButtonImg").GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("MyVRButtonText").GetComponent<Text> ().color = hoveredColor;
		} else if (objName.Equals ("ProviderProfile")) {
			originalColor = Color.white;
			// ProviderProfile is drawn with a RawImage, not an Image, so that component is the one
			// tinted and restored.
			GetComponent<RawImage> ().color = hoveredColor;
		} else if (objName.Equals ("PlayButton")) {
			originalColor = Color.white;
			transform.GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("PlayButtonText").GetComponent<Text> ().color = hoveredColor;
		} else if (objName.Equals ("Button_deleteContents")) {
			// The delete button rests in opaque red, so its rest colour is recorded as red rather
			// than white.
			originalColor = new Color (1.0f, 0.0f, 0.0f, 1.0f);
			GetComponent<Text> ().color = hoveredColor;
		} else if (objName.Equals ("Button_contentsDescription") || objName.Equals ("Button_screenShot") || objName.Equals ("Button_reviewnAnswer")) {
			originalColor = Color.white;
			GetComponent<Text> ().color = hoveredColor;
		} else if (objName.Equals ("AddReview_Button")) {
			// The add-review backing rests as black with alpha 55/255, about 0.216, and
			// uncolorObject restores exactly that.
			originalColor = new Color (0.0f, 0.0f, 0.0f, 55.0f / 255.0f);
			transform.GetComponent<Image> ().color = hoveredColor;
		} 
	}

	void uncolorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back") || objName.Equals ("Button_close")) {
			transform.GetComponent<Image> ().color = originalColor;
		} else if (objName.Equals ("ShopButton")) {
			transform.FindChild ("ShopButtonImg").GetComponent<Image> ().color = originalColor;
			transform.FindChild ("ShopButtonText").GetComponent<Text> ().color = originalColor;
		} else if (objName.Equals ("MyVRButton")) {
			transform.FindChild ("MyVRButtonImg").GetComponent<Image> ().color = originalColor;
			transform.FindChild ("MyVRButtonText").GetComponent<Text> ().color = originalColor;
		} else if (objName.Equals ("ProviderProfile")) {
			GetComponent<RawImage> ().color = originalColor;
		} else if (objName.Equals ("PlayButton")) {
			transform.GetComponent<Image> ().color = originalColor;
			transform.FindChild ("PlayButtonText").GetComponent<Text> ().color = originalColor;
		} else if (objName.Equals ("Button_deleteContents")) {
			transform.GetComponent<Text> ().color = originalColor;
		} else if (objName.Equals ("Button_contentsDescription") || objName.Equals ("Button_screenShot") || objName.Equals ("Button_reviewnAnswer")) {
			transform.GetComponent<Text> ().color = originalColor;
		} else if (objName.Equals ("AddReview_Button")) {
			transform.GetComponent<Image> ().color = originalColor;
		}
	}
}
