/*
 * Routes gaze-cursor selections on the search screen's buttons to SearchManager handlers chosen by
 * this object's name. Entering the Cursor trigger enlarges the object, records its rest colour,
 * tints it, locks the cursor and starts a poll that repeats every 0.02 s. The poll is a dwell
 * timer, or touch and magnet-click checks when camMode is 1 or select_option is set. The first
 * poll that succeeds cancels its own repeat, calls SelectionWork and restores the rest colour.
 * Exiting cancels all polls and restores size, lock and colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class VR_SearchManager : MonoBehaviour {

	/// <summary>
	/// ColorObject sets this on each hover, one value per object name, and UncolorObject restores
	/// whatever value was last stored.
	/// </summary>
	private Color originalColor;
	private Color hoveredColor = new Color32 (51, 170, 255, 255);
	private float animationTime = 0;

	public SearchManager searchManager;	
	public VRCursorManager vrCursorManager;

	void CursorUpdate() {
		if (animationTime >= vrCursorManager.animationTimeLimit) {
			animationTime = 0;
			CancelInvoke ("CursorUpdate");

			UncolorObject (); // unhighlighted
			SelectionWork();  // touch
			UncolorObject (); 
		}
		else {
			animationTime += Time.deltaTime;
		}
	}

	/// <summary>
	/// The flag is cleared so that a single touch selects only once.
	/// </summary>
	void GetTouchDownInvoke() {
		if (vrCursorManager.isTouched) {
			CancelInvoke ("GetTouchDownInvoke");
			vrCursorManager.isTouched = false;

			SelectionWork();
			UncolorObject();
		}
	}

	void GoogleMagneticUpdate() {
		if (CardboardMagnetSensor.CheckIfWasClicked ()) {
			CancelInvoke ("GoogleMagneticUpdate");
			CardboardMagnetSensor.ResetClick ();

			SelectionWork();
			UncolorObject ();
		}
	}

	/// <summary>
	/// NormalSearchButton and CodeSearchButton have handlers here but no branch in ColorObject or
	/// UncolorObject, so they grow on hover but keep their colour.
	/// </summary>
	void SelectionWork() {
		vrCursorManager.MakeUIObj_Original (gameObject);

		if (name.Equals ("SolidCircle")) {
			searchManager.OnClickSolidCircle ();
		}

		else if (name.Equals ("RemoveTextButton")) {
			searchManager.OnClickRemoveTextButton ();
		}

		else if (name.Equals ("SearchButton")) {
			searchManager.OnClickSearchButton ();
		}

		else if (name.Equals ("Button_close")) {
			searchManager.OnClickCloseButton ();
		}

		else if (name.Equals ("NormalSearchButton")) {
			searchManager.OnClickNormalSearchButton ();
		}

		else if (name.Equals ("CodeSearchButton")) {
			searchManager.OnClickCodeSearchButton ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag ("Cursor")) {
			animationTime = 0; 
			// The enter and exit branches test the same stored settings, so what is started here
			// is what OnTriggerExit cancels.
			if (Load.LoadInt ("camMode").Equals (1)) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else if (Load.LoadBool ("select_option")) {
				InvokeRepeating ("GetTouchDownInvoke", 0.0f, 0.02f);
				InvokeRepeating ("GoogleMagneticUpdate", 0.0f, 0.02f);
			} else {
				InvokeRepeating ("CursorUpdate", 0.0f, 0.02f);
			}
			
			// highlighted
			vrCursorManager.MakeUIObj_Larger (gameObject);
			vrCursorManager.cursorFront.SendMessage ("LockOn", Load.LoadInt ("cursorTime"));
			ColorObject ();
		}
	}

	void OnTriggerExit(Collider other) {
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
			vrCursorManager.cursorFront.SendMessage ("LockOff");
			UncolorObject ();
		}  
	}

	/// <summary>
	/// RemoveTextButton rests at a grey of 173 in each channel, about 0.68; the other tinted
	/// buttons rest at white.
	/// </summary>
	void ColorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("SolidCircle")) {
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("RemoveTextButton")) {
			originalColor = new Color32 (173, 173, 173, 255);
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("SearchButton")) {
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
		}

		else if (objectName.Equals ("Button_close")) {
			originalColor = Color.white;
			GetComponent<Image> ().color = hoveredColor;
		}
	}

	void UncolorObject() {
		string objectName = gameObject.name;

		if (objectName.Equals ("SolidCircle")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("RemoveTextButton")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("SearchButton")) {
			GetComponent<Image> ().color = originalColor;
		}

		else if (objectName.Equals ("Button_close")) {
			GetComponent<Image> ().color = originalColor;
		}
	}

}
