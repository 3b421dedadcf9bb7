/*
 * Shows the OutMessage hint once the cursor has been outside this frame for over 0.8 s and hides
 * it as soon as the cursor re-enters. The hint text comes from entry 28 of GData.MyLanguagePack.
 */
using UnityEngine;

public class FrameTM : MonoBehaviour {

	float lookTime;

	bool isframelook;

	GameObject outMessage;

	// Use this for initialization
	void Start () {
		outMessage = GameObject.Find ("OutMessage");

		lookTime = 0;
		isframelook = true;

		outMessage.GetComponent<TextMesh> ().text = GData.MyLanguagePack [28];
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!isframelook) {
			lookTime += Time.deltaTime;

			// isframelook stays false here, so LoadingUnHide is sent on every later frame until
			// the cursor returns.
			if(lookTime > 0.8f){
				outMessage.SendMessage ("LoadingUnHide");
				isframelook = false;
			}

		}
	}
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Cursor"){
			outMessage.SendMessage("LoadingHide");
			lookTime = 0;
			isframelook = true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag =="Cursor"){
			lookTime = 0;
			isframelook = false;
		}
	}
}
