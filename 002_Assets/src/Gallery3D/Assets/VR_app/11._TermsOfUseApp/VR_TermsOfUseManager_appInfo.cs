/*
 * Makes the back button of an app-info terms screen selectable by a VR gaze cursor. When a
 * collider tagged Cursor enters, OnTriggerEnter starts either dwell timing in CursorUpdate or
 * polling for a touch or magnet click. It also enlarges and tints the button and locks the cursor,
 * and OnTriggerExit undoes each of these steps. Whichever selection path completes calls
 * SelectionWork, which forwards to termsOfUseManager_appInfo.OnClickBackButton.
 */
using UnityEngine;

public class VR_TermsOfUseManager_appInfo : MonoBehaviour {

	float animationTime;

	private Color originalColor = Color.white;
	/// <summary>
	/// Hover tint is RGB (0.2, about 0.67, 1) with alpha 1; UncolorObject goes back to white.
	/// </summary>
	private Color hoveredColor = new Color (1F / 5F, 2F / 3F, 1F);

	public TermsOfUseManager_appInfo termsOfUseManager_appInfo;
	public VRCursorManager vrCursorManager;

	void CursorUpdate () {

		// Each 0.02 s tick adds Time.deltaTime, and once the sum reaches animationTimeLimit the
		// tick cancels itself and the button fires.
		if (animationTime >= vrCursorManager.animationTimeLimit) {

			animationTime = 0f;

			CancelInvoke ("CursorUpdate");
			UncolorObject ();
			SelectionWork ();

		} else {
			animationTime += Time.deltaTime;
		}
	}

	void GetTouchDownInvoke()
	{
		if (vrCursorManager.isTouched)
		{
			CancelInvoke("GetTouchDownInvoke");
			// The shared flag is cleared so that one touch is consumed only once;
			// GoogleMagneticUpdate keeps polling until the cursor leaves.
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate()
	{
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();

		}
	}

	void SelectionWork()
	{
		vrCursorManager.MakeUIObj_Original (this.gameObject);

		// The action is chosen by the GameObject's name, so renaming the button makes a selection
		// do nothing but restore its size.
		if (this.gameObject.name.Equals ("Button_back")) {

			termsOfUseManager_appInfo.OnClickBackButton ();

		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Cursor")) {
			animationTime = 0f;

			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0f, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0f, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0f, 0.02f);
			}			

			vrCursorManager.MakeUIObj_Larger (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));

			ColorObject();
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag ("Cursor")) {
			animationTime = 0f;

			if (Load.LoadInt ("camMode").Equals (1)) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else if (Load.LoadBool ("select_option")) {
				CancelInvoke ("GetTouchDownInvoke");
				CancelInvoke ("GoogleMagneticUpdate");
			} else {
				CancelInvoke ("CursorUpdate");
			}				

			vrCursorManager.MakeUIObj_Original (this.gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOff");

			UncolorObject ();
		}
	}

	void ColorObject() {
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back")) {
			
			GetComponent<UnityEngine.UI.Image> ().color = hoveredColor;
		}
	}

	void UncolorObject()
	{
		string objName = this.gameObject.name;

		if (objName.Equals ("Button_back")) {
			
			GetComponent<UnityEngine.UI.Image> ().color = originalColor;
		}
	}
}
