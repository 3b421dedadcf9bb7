/*
 * Drives gaze-cursor interaction for all buttons of a terms-of-use screen from one script,
 * choosing both the action and the highlight by the GameObject's name. On a collider tagged
 * Cursor, OnTriggerEnter starts one selection mode. That is either dwell timing through
 * CursorUpdate, or polling of the shared touch flag and the magnet click when camMode is 1 or
 * select_option is set. It also enlarges the button, sends LockOn to the cursor and tints the
 * button, and OnTriggerExit undoes each step. A completed selection calls SelectionWork, which
 * runs the matching TermsOfUseManager handler.
 */
using UnityEngine;

public class VR_TermsOfUseManager : MonoBehaviour {

	float animationTime;

	private Color originalColor = Color.white;
	private Color hoveredColor = new Color (1F / 5F, 2F / 3F, 1F);

	public TermsOfUseManager termsOfUseManager;
	public VRCursorManager vrCursorManager;

	void CursorUpdate () {

		// animationTime is reset on every enter and exit, so only an unbroken dwell reaches
		// animationTimeLimit and selects.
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
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate()
	{
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke ("GoogleMagneticUpdate");
			// The click is reset before acting so the next 0.02 s tick does not read the same
			// click again.
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();

		}
	}

	void SelectionWork()
	{
		vrCursorManager.MakeUIObj_Original (this.gameObject);

		// A name that matches no branch only gets its size restored.
		if (this.gameObject.name.Equals ("Button_close")) {

			termsOfUseManager.OnClickCloseButton ();

		} else if (this.gameObject.name.Equals ("ButtonForToggle_0")) {

			termsOfUseManager.OnClickToggleButton_0 ();

		} else if (this.gameObject.name.Equals ("ButtonForToggle_1")) {

			termsOfUseManager.OnClickToggleButton_1 ();

		} else if (this.gameObject.name.Equals ("Button_findPassword")) {

			termsOfUseManager.OnClickFindPasswordButton ();

		} else if (this.gameObject.name.Equals ("Button_confirm")) {

			termsOfUseManager.OnClickConfirmButton ();

		} else if (this.gameObject.name.Equals ("Button_login")) {

			termsOfUseManager.OnClickLoginButton ();

		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag ("Cursor")) {
			animationTime = 0f;

			// camMode 1 and select_option both choose the click-driven mode and start the same two
			// pollers; otherwise dwell selection is used.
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
			// LockOn receives the int stored under cursorTime; OnTriggerExit sends LockOff with no
			// argument.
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

		if (objName.Equals ("Button_close")) {
			
			GetComponent<UnityEngine.UI.Image> ().color = hoveredColor;

		} else if (objName.Equals ("ButtonForToggle_0")) {
			
			// A toggle button tints two other objects: the AgreementMessage_N text under its
			// grandparent and the Background image under its parent. The hierarchy must keep these
			// names, because a failed FindChild leaves nothing to color.
			transform.parent.parent.FindChild("AgreementMessage_0").GetComponent<UnityEngine.UI.Text>().color = hoveredColor;
			transform.parent.FindChild ("Background").GetComponent<UnityEngine.UI.Image> ().color = hoveredColor;

		} else if (objName.Equals ("ButtonForToggle_1")) {

			transform.parent.parent.FindChild("AgreementMessage_1").GetComponent<UnityEngine.UI.Text>().color = hoveredColor;
			transform.parent.FindChild ("Background").GetComponent<UnityEngine.UI.Image> ().color = hoveredColor;

		} else if (objName.Equals ("Button_findPassword") || objName.Equals ("Button_login")) {
			
			// These two buttons are text only, so just their Text color changes.
			GetComponent<UnityEngine.UI.Text> ().color = hoveredColor;

		} else if (objName.Equals ("Button_confirm")) {
			
			// Confirm has both an Image and a child Text_confirm, and both take the tint.
			GetComponent<UnityEngine.UI.Image> ().color = hoveredColor;
			transform.FindChild ("Text_confirm").GetComponent<UnityEngine.UI.Text> ().color = hoveredColor;
		}
	}

	void UncolorObject()
	{
		string objName = this.gameObject.name;

		// Mirrors ColorObject branch for branch, so a new button name must be added here, in
		// ColorObject and in SelectionWork.
		if (objName.Equals ("Button_close")) {

			GetComponent<UnityEngine.UI.Image> ().color = originalColor;

		} else if (objName.Equals ("ButtonForToggle_0")) {

			transform.parent.parent.FindChild("AgreementMessage_0").GetComponent<UnityEngine.UI.Text>().color = originalColor;
			transform.parent.FindChild ("Background").GetComponent<UnityEngine.UI.Image> ().color = originalColor;

		} else if (objName.Equals ("ButtonForToggle_1")) {

			transform.parent.parent.FindChild("AgreementMessage_1").GetComponent<UnityEngine.UI.Text>().color = originalColor;
			transform.parent.FindChild ("Background").GetComponent<UnityEngine.UI.Image> ().color = originalColor;

		} else if (objName.Equals ("Button_findPassword") || objName.Equals ("Button_login")) {
			
			GetComponent<UnityEngine.UI.Text> ().color = originalColor;

		} else if (objName.Equals ("Button_confirm")) {
			
			GetComponent<UnityEngine.UI.Image> ().color = originalColor;
			transform.FindChild ("Text_confirm").GetComponent<UnityEngine.UI.Text> ().color = originalColor;

		}
	}
}
