/*
 * Parks MenuBundle at ResetTarget2 at start. Once ADEnd has arrived, the cursor entering this
 * outline moves the menu to MenuSpot and shows its text and cursor, and leaving parks it again and
 * hides them.
 */
using UnityEngine;

public class OutLineTM : MonoBehaviour {

	GameObject menuSpot;
	GameObject aimBundle;
	GameObject menuBundle;
	GameObject resetTarget;

	/// <summary>
	/// Stays false until an ADEnd message arrives; before that, cursor enter and exit only update
	/// isEnter.
	/// </summary>
	bool isAdEnd;
	bool isEnter;

	// Use this for initialization
	void Start () {
		menuSpot = GameObject.Find ("MenuSpot");
		aimBundle = GameObject.Find ("AimBundle");
		menuBundle = GameObject.Find ("MenuBundle");
		resetTarget = GameObject.Find ("ResetTarget2");

		menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;

		isAdEnd = false;
		isEnter = false;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Cursor"){
			isEnter = true;

			if(isAdEnd){
				menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
				menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				
				menuBundle.BroadcastMessage("TextUnHide");
				aimBundle.BroadcastMessage("CusorUnHide");
			}
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag =="Cursor"){
			isEnter = false;

			if(isAdEnd){
				menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;
				
				menuBundle.BroadcastMessage("TextHide");
				aimBundle.BroadcastMessage("CusorHide");
			}
		}
	}	
	void ADEnd(){
		isAdEnd = true;
		// isEnter lets the menu open at once if the cursor was already inside the outline when the
		// ad finished.
		if (isEnter) {
			menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
			menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;

			menuBundle.BroadcastMessage("TextUnHide");
			aimBundle.BroadcastMessage("CusorUnHide");
		}
	}
}
