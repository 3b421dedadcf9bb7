/*
 * Gaze confirm point for the volume slider. Keeping the cursor inside this trigger for 0.8 seconds
 * stores VolumBar.iSeekvolumpoint in GData.AllVolume, saves it to PlayerPrefs and sends it to the
 * camera bundle as Mvolume. Leaving before then sends LockOff and resets the timer.
 */
using UnityEngine;

public class VolumTarget : MonoBehaviour {
	float lookTime;
	bool isLookButton;
	
	float timeLimit;
	

	
	GameObject cursorFront;
	GameObject helpMessage;
	GameObject camerabundle;

	
	// Use this for initialization
	void Start () {
		this.lookTime = 0;
		this.isLookButton = false;
		// Dwell needed, in seconds; the same value goes to CursorFront with LockOn.
		this.timeLimit = 0.8f;


		
		this.cursorFront = GameObject.Find ("CursorFront");
		helpMessage = GameObject.Find ("HelpMessage");

		camerabundle = GameObject.FindWithTag ("CameraBundle");

	}
	
	// Update is called once per frame
	void Update () {

		
		if (this.isLookButton) {
			this.lookTime += Time.deltaTime;
			if(lookTime >= timeLimit){
				lookTime = 0;
				this.isLookButton = false;
				

				GData.AllVolume = VolumBar.iSeekvolumpoint ;

				PlayerPrefs.SetFloat("AllVolume", VolumBar.iSeekvolumpoint);

				camerabundle.SendMessage("Mvolume" , VolumBar.iSeekvolumpoint);

			}
		}
		
	}
	

	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
			helpMessage.SendMessage("CallHelpMessage" , GData.MyLanguagePack[12]);
			cursorFront.SendMessage("LockOn" , timeLimit);
			this.isLookButton = true;
		}
		
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Cursor") {
			cursorFront.SendMessage("LockOff");
			this.lookTime = 0;
			this.isLookButton = false;
		}
	}
}
