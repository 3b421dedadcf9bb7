/*
 * Lets a gaze cursor press the close buttons of three keyboard panels. A collider tagged Cursor
 * entering the trigger enlarges and tints the button and starts either 0.02 s touch and magnet
 * polls or dwell timing against vrCursorManager.animationTimeLimit. Exit cancels these and
 * restores size and color. SelectionWork chooses the keyboardManager close handler by the name of
 * this button's parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_KeyboardManager : MonoBehaviour {

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 2.0f/3, 1.0f);

	private float animationTime;

	public KeyboardManager keyboardManager;
	public VRCursorManager vrCursorManager;

	void CursorUpdate(){
		// Dwell check: with a 2 s limit and a 0.02 delta, it fires after about 100 added deltas.
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke("CursorUpdate");
			UncolorObject ();
			SelectionWork ();
			UncolorObject (); // 각 패널을 닫을 때 무조건 커서를 떼지 않기 때문에 여기서 uncolor 한 번 더 하는 게 나을 수 있음
		} else {
			animationTime += Time.deltaTime;
		}
	}

	void GetTouchDownInvoke(){
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			// Clearing the shared flag makes one touch select only once; the magnet poll stays
			// scheduled until exit.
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
		if (gameObject.name.Equals ("Button_close")) {
			// The same Button_close name appears under each panel, so the parent's name picks the
			// handler; an unlisted parent does nothing.
			if (transform.parent.name.Equals ("KeyBoardPanel")) {
				keyboardManager.OnClickCloseButton ();
			} else if (transform.parent.name.Equals ("KeyBoardPanel_public")) {
				keyboardManager.OnClickCloseButton_public ();
			} else if (transform.parent.name.Equals ("NumberKeyBoardPanel_public")) {
				keyboardManager.OnClickCloseButton_numberPublic ();
			}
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
	}

	void ColorObject(){
		string name = gameObject.name;
		// Only Button_close gets a tint; other objects with this script still get the dwell timing
		// and the size change.
		if (name.Equals ("Button_close")) {
			gameObject.GetComponent<Image> ().color = hoveredColor;
		}
	}

	void UncolorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_close")) {
			gameObject.GetComponent<Image> ().color = originalColor;
		}
	}
}
