/*
 * Lets a gaze cursor operate the find-password controls. Entering the trigger of a collider tagged
 * Cursor enlarges and tints this control and starts selection input; leaving undoes both. Saved
 * settings pick the input path: either 0.02 s polls for a touch or magnet click, or dwell timing
 * against vrCursorManager.animationTimeLimit. When a path fires, SelectionWork restores the size
 * and calls the findPasswordManager handler matched by this GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_FindPasswordManager : MonoBehaviour {

	Color originalColor = Color.white;
	Color hoveredColor = new Color (0.2f, 2.0f/3, 1.0f);

	/// <summary>
	/// Dwell seconds summed by CursorUpdate; zeroed on every enter and exit, so each hover counts
	/// from zero.
	/// </summary>
	private float animationTime;

	public FindPasswordManager findPasswordManager;
	public VRCursorManager vrCursorManager;

	void CursorUpdate(){
		// Called every 0.02 s in dwell mode, adding Time.deltaTime per call; with a limit of 2 and
		// a steady 0.02 delta, selection fires on about the 101st call.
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
		// Clearing the shared isTouched flag stops the same touch from being read again. Only this
		// poll is cancelled; GoogleMagneticUpdate stays scheduled until OnTriggerExit.
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;
			SelectionWork ();
			UncolorObject ();
		}
	}

	void GoogleMagneticUpdate(){
		if (CardboardMagnetSensor.CheckIfWasClicked()) {
			CancelInvoke("GoogleMagneticUpdate");
			// Resetting the static sensor's click keeps the next poll from seeing the same click.
			CardboardMagnetSensor.ResetClick ();
			SelectionWork ();
			UncolorObject ();
		}
	}

	void SelectionWork(){
		// Undoes MakeUIObj_Larger before acting; a name matching none of the branches only gets
		// its size restored.
		vrCursorManager.MakeUIObj_Original (gameObject);
		if (gameObject.name.Equals ("Button_close")) {
			findPasswordManager.OnClickCloseButton ();
		} else if (gameObject.name.Equals ("Name_InputField")) {
			findPasswordManager.OnClickNameInputField ();
		} else if (gameObject.name.Equals ("Email_InputField")) {
			findPasswordManager.OnClickEmailInputField ();
		} else if (gameObject.name.Equals ("Button_register")) {
			findPasswordManager.OnClickRegisterButton ();
		} else if (gameObject.name.Equals ("Button_confirm")) {
			findPasswordManager.OnClickConfirmButton ();
		} else if (gameObject.name.Equals ("Button_login")) {
			findPasswordManager.OnClickLoginButton ();
		}
	}
		
	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Cursor")) {

			animationTime = 0;
			// camMode 1 and select_option both choose the click path, where touch and magnet polls
			// run side by side; any other case uses dwell timing.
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

	/// <summary>
	/// Each control tints different parts: input fields tint their UnderLine child, and
	/// Button_confirm tints itself and Text_confirm. The named child and component must exist or
	/// the call throws.
	/// </summary>
	void ColorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_close")) {
			gameObject.GetComponent<Image> ().color = hoveredColor;
		} else if (name.Equals ("Name_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image>().color = hoveredColor;
		} else if (name.Equals ("Email_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image>().color = hoveredColor;
		} else if (name.Equals ("Button_register")) {
			gameObject.GetComponent<Text> ().color = hoveredColor;
		} else if (name.Equals ("Button_confirm")) {
			gameObject.GetComponent<Image> ().color = hoveredColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = hoveredColor;
		} else if (name.Equals ("Button_login")) {
			gameObject.GetComponent<Text> ().color = hoveredColor;
		}
	}

	/// <summary>
	/// Mirrors ColorObject part for part with the fixed white, so both branch lists must be changed
	/// together.
	/// </summary>
	void UncolorObject(){
		string name = gameObject.name;
		if (name.Equals ("Button_close")) {
			gameObject.GetComponent<Image> ().color = originalColor;
		} else if (name.Equals ("Name_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image>().color = originalColor;
		} else if (name.Equals ("Email_InputField")) {
			transform.FindChild ("UnderLine").GetComponent<Image>().color = originalColor;
		} else if (name.Equals ("Button_register")) {
			gameObject.GetComponent<Text> ().color = originalColor;
		} else if (name.Equals ("Button_confirm")) {
			gameObject.GetComponent<Image> ().color = originalColor;
			transform.FindChild ("Text_confirm").GetComponent<Text> ().color = originalColor;
		} else if (name.Equals ("Button_login")) {
			gameObject.GetComponent<Text> ().color = originalColor;
		}
	}
}
