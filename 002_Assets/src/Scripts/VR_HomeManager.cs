/*
 * Maps gaze-cursor hovers on home-screen buttons to homeManager handlers named "OnClick" plus the
 * button's name. A collider tagged Cursor drives every button. A collider tagged CursorEyeOnly
 * drives only UpperCursorOnOffButton, and only while homeManager.cursor is inactive. On entry,
 * saved settings start either 0.02 s touch and magnet polls or dwell timing against
 * vrCursorManager.animationTimeLimit; exit cancels them. ColorObject records each button's rest
 * color, which UncolorObject later restores.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_HomeManager : MonoBehaviour {

	/// <summary>
	/// Has no initializer; ColorObject sets it per button before UncolorObject reads it, and until
	/// then it is the default Color (0,0,0,0).
	/// </summary>
	Color originalColor;
	Color hoveredColor = new Color (0.2f, 2.0f/3, 1.0f);

	private float animationTime;

	public HomeManager homeManager;
	public VRCursorManager vrCursorManager;
	public GameObject contentsListPanel;

	void CursorUpdate(){
		// Dwell check on each 0.02 s call; with a limit of 1.5 and a 0.02 delta, selection happens
		// after about 75 added deltas.
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke("CursorUpdate");
			UncolorObject ();
			SelectionWork ();
		} else {
			animationTime += Time.deltaTime;
		}
	}

	void GetTouchDownInvoke(){
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			// Clearing the shared flag lets one touch select only once. The magnet poll keeps
			// running until exit.
			vrCursorManager.isTouched = false;
			SelectionWork ();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate(){
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();
			SelectionWork ();
			UncolorObject ();
		}
	}

	void SelectionWork(){
		vrCursorManager.MakeUIObj_Original (gameObject);
		// Builds the handler name from this object's name, so "ShopButton" calls
		// homeManager.OnClickShopButton. With Unity's default options, a missing receiver logs an
		// error.
		homeManager.SendMessage ("OnClick" + gameObject.name);
	}

	void OnTriggerEnter(Collider other){
		// 커서와 닿으면 닿은 오브젝트 변화
		if (other.CompareTag ("Cursor")) {

			animationTime = 0;
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0, 0.02f);
			}

			vrCursorManager.MakeUIObj_Larger (gameObject);
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));

			ColorObject ();
		} 
		// 시선 입력일 경우 보임/숨김 버튼은 따로 상호작용을 정의함
		else if (other.CompareTag ("CursorEyeOnly") && gameObject.name.Equals ("UpperCursorOnOffButton")) {
			if (homeManager.cursor.activeSelf)
				return;

			animationTime = 0;
			if (Load.LoadInt ("camMode").Equals (1)) {
				// Drops any touch flagged before this hover began, so an earlier tap cannot select
				// the button at once.
				vrCursorManager.isTouched = false;
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				vrCursorManager.isTouched = false;
				InvokeRepeating ("GetTouchDownInvoke", 0, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0, 0.02f);
			}

			vrCursorManager.MakeUIObj_Larger (gameObject);
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));

			ColorObject ();
		}
	}

	void OnTriggerExit(Collider other){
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
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();
		} 
		// 시선 입력일 경우 보임/숨김 버튼은 따로 상호작용을 정의함
		else if (other.CompareTag ("CursorEyeOnly") && gameObject.name.Equals ("UpperCursorOnOffButton")) {
			// Same active-cursor guard as on entry, so this branch only undoes hovers that the
			// eye-only cursor could have started.
			if (homeManager.cursor.activeSelf)
				return;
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
			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();
		}
	}

	void ColorObject(){
		string name = gameObject.name;
		// These five buttons share a layout whose label child is named after the button, so
		// SoundButton tints SoundButtonText.
		if (name.Equals ("SettingsButton") || name.Equals ("SoundButton") || name.Equals ("FilterButton") || name.Equals ("SearchButton") || name.Equals ("ModeChangeButton")) {
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
			transform.FindChild (name + "Text").GetComponent<Text> ().color = hoveredColor;
		} else if (name.Equals ("ShopButton")) {
			originalColor = Color.white;
			transform.FindChild ("ShopButtonImg").GetComponent<Image>().color = hoveredColor;
			transform.FindChild ("ShopButtonText").GetComponent<Text> ().color = hoveredColor;
		} else if (name.Equals ("MyVRButton")) {
			originalColor = Color.white;
			transform.FindChild ("MyVRButtonImg").GetComponent<Image>().color = hoveredColor;
			transform.FindChild ("MyVRButtonText").GetComponent<Text> ().color = hoveredColor;
		} else if (name.Equals ("UpperModeChangeButton") || name.Equals ("UpperCursorOnOffButton")) {
			// The upper buttons rest as black at alpha 150/255 (about 0.59), unlike the white of
			// the other buttons.
			originalColor = new Color (0, 0, 0, 150f / 255);
			GetComponent<Image> ().color = hoveredColor;
		}
	}

	/// <summary>
	/// Relies on ColorObject having stored originalColor for this name; the branch list must match
	/// ColorObject's.
	/// </summary>
	void UncolorObject(){
		string name = gameObject.name;
		if (name.Equals ("SettingsButton") || name.Equals ("SoundButton") || name.Equals ("FilterButton") || name.Equals ("SearchButton") || name.Equals ("ModeChangeButton")) {
			GetComponent<Image> ().color = originalColor;
			transform.FindChild (name + "Text").GetComponent<Text> ().color = originalColor;
		} else if (name.Equals ("ShopButton")) {
			transform.FindChild ("ShopButtonImg").GetComponent<Image>().color = originalColor;
			transform.FindChild ("ShopButtonText").GetComponent<Text> ().color = originalColor;
		} else if (name.Equals ("MyVRButton")) {
			transform.FindChild ("MyVRButtonImg").GetComponent<Image>().color = originalColor;
			transform.FindChild ("MyVRButtonText").GetComponent<Text> ().color = originalColor;
		} else if (name.Equals ("UpperModeChangeButton") || name.Equals ("UpperCursorOnOffButton")) {
			GetComponent<Image> ().color = originalColor;
		}
	}
}
