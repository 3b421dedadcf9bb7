/*
 * Handles gaze-cursor hovers on the intro screen's skip button. On entry from a collider tagged
 * Cursor it tints the button and starts either 0.02 s touch and magnet polls or dwell timing
 * against vrCursorManager.animationTimeLimit; exit cancels these and restores the color. Unlike
 * the other screens' scripts, it never calls MakeUIObj_Larger or MakeUIObj_Original, so hovering
 * does not change the button's size.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_IntroManager : MonoBehaviour {

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 2.0f/3, 1.0f);

	private float animationTime;

	public IntroManager introManager;
	public VRCursorManager vrCursorManager;

	void CursorUpdate(){
		// Dwell check: with a 2 s limit and a 0.02 delta, it fires after about 100 added deltas.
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
			// Clearing the shared flag makes one touch select only once.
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

	/// <summary>
	/// Only Button_skip has an action; any other name selects nothing.
	/// </summary>
	void SelectionWork(){
		if (gameObject.name.Equals ("Button_skip")) {
			introManager.OnClickSkipButton ();
		}
	}
		
	void OnTriggerEnter(Collider other){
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

			// 실시간으로 커서 게이지 업데이트
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();
		} 
	}

	void ColorObject(){
		string name = gameObject.name;
		// The skip button tints itself, its label, its arrow and its time text together; each
		// named child must exist or the call throws.
		if (name.Equals ("Button_skip")) {
			gameObject.GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("ButtonText_skip").GetComponent<Text> ().color = hoveredColor;
			transform.FindChild ("ArrowImg").GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("ButtonText_time").GetComponent<Text> ().color = hoveredColor;
		}
	}

	void UncolorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_skip")) {
			gameObject.GetComponent<Image> ().color = originalColor;
			transform.FindChild ("ButtonText_skip").GetComponent<Text> ().color = originalColor; 
			transform.FindChild ("ArrowImg").GetComponent<Image> ().color = originalColor;
			transform.FindChild ("ButtonText_time").GetComponent<Text> ().color = originalColor;
		}
	}
}
