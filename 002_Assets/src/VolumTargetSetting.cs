/*
 * Confirms a volume choice. After 0.8 seconds of gaze inside this trigger, the fraction last
 * computed by VolumBarSetting is stored in GData.AllVolume and saved to PlayerPrefs under
 * "AllVolume". Leaving before then sends LockOff and resets the timer.
 */
using UnityEngine;

public class VolumTargetSetting : MonoBehaviour {
	float lookTime;
	bool isLookButton;
	
	float timeLimit;
	
	GameObject cursorFront;
	
	// Use this for initialization
	void Start () {
		this.lookTime = 0;
		this.isLookButton = false;
		this.timeLimit = 0.8f;
		
		
		this.cursorFront = GameObject.Find ("CursorFront");
	}
	
	// Update is called once per frame
	void Update () {
			
		if (this.isLookButton) {
			this.lookTime += Time.deltaTime;
			if(lookTime >= timeLimit){
				lookTime = 0;
				this.isLookButton = false;
				
				GData.AllVolume = VolumBarSetting.iSeekvolumpoint ;
				
				PlayerPrefs.SetFloat("AllVolume", VolumBarSetting.iSeekvolumpoint);
				
				
			}
		}
		
	}
	
	
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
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
