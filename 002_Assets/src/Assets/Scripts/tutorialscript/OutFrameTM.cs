/*
 * While the cursor is outside this frame's trigger, eases AllObject's forward direction toward
 * MyHead's, closing 1/50 of the gap each frame. Entering the trigger, or staying in it, stops the
 * drift.
 */
using UnityEngine;

public class OutFrameTM : MonoBehaviour {

	bool isframelook;
	
	Vector3 headRotation;
	Vector3 allObjectRotation;
	Vector3 deltaRotation;
	
	GameObject myHead;
	GameObject allObject;

	// Use this for initialization
	void Start () {

		isframelook = true;

		myHead = GameObject.Find ("MyHead");
		allObject = GameObject.Find ("AllObject");
	}
	
	// Update is called once per frame
	void Update () {
		if (!isframelook) {
			headRotation = myHead.transform.forward;
			allObjectRotation = allObject.transform.forward;
			
			deltaRotation = (headRotation - allObjectRotation);
			// The step is taken per frame, not per second, so the catch-up speed depends on the
			// frame rate.
			deltaRotation = deltaRotation/50;
			
			allObject.transform.forward = allObjectRotation + deltaRotation;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Cursor"){
			isframelook = true;

		}
	}	

	void OnTriggerStay(Collider other){
		if (other.gameObject.tag =="Cursor"){
			isframelook = true;			
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag =="Cursor"){			
			isframelook = false;
		}
	}
}
