/*
 * Keeps AppStart at ResetTarget2 by snapping its position and rotation there at start and again
 * each time the cursor enters or leaves this trigger.
 */
using UnityEngine;

public class Tutorial_startmove : MonoBehaviour {

	GameObject resetTarget, AppStart;

	// Use this for initialization
	void Start () {
		resetTarget = GameObject.Find ("ResetTarget2");
		AppStart = GameObject.Find ("AppStart");
		AppStart.transform.position = resetTarget.transform.position;
		AppStart.transform.rotation = resetTarget.transform.rotation;
	}

	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Cursor"){
			AppStart.transform.position = resetTarget.transform.position;
			AppStart.transform.rotation = resetTarget.transform.rotation;
		}
	}
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag =="Cursor"){
			AppStart.transform.position = resetTarget.transform.position;
			AppStart.transform.rotation = resetTarget.transform.rotation;
		}
	}
}
