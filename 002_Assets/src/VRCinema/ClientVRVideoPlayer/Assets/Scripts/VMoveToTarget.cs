/*
 * Seek trigger: after the cursor stays in this trigger for GData.PlayerButtonTimeLimit seconds,
 * the current VBar.iSeekpoint fraction is sent to CameraBundle as Mseek. Entry shows language pack
 * entry 13 and sends LockOn; exit sends LockOff and cancels the dwell.
 */
using UnityEngine;

public class VMoveToTarget : MonoBehaviour {
		private float lookTime;
		private float tempSeek;
		private bool isLookButton;
		private GameObject helpMessage;
		private GameObject cursorFront;
		private GameObject camerabundle;
	
		void Start () 
		{
				lookTime=0f;
				tempSeek=0f;
				isLookButton = false;
				cursorFront = GameObject.Find ("CursorFront");
				helpMessage = GameObject.Find ("HelpMessage");
				camerabundle = GameObject.FindWithTag("CameraBundle");
		}
		
		void Update () {
				
		
				if (isLookButton) {
						lookTime += Time.deltaTime;
						if (lookTime >= GData.PlayerButtonTimeLimit) {
								lookTime = 0f;
								isLookButton = false;
								// Reads the fraction at the moment the dwell completes, not when
								// the gaze began.
								tempSeek=VBar.iSeekpoint;
								camerabundle.SendMessage("Mseek",tempSeek);
								
						}
				}
		}
		
		
		
		void OnTriggerEnter(Collider other){
				if (other.gameObject.tag == "Cursor") {
						helpMessage.SendMessage ("CallHelpMessage", GData.MyLanguagePack [13]);
						cursorFront.SendMessage("LockOn", GData.PlayerButtonTimeLimit);
						isLookButton = true;
			
				}
		}
		
		

		void OnTriggerExit(Collider other){
				if (other.gameObject.tag == "Cursor") {
			
						cursorFront.SendMessage("LockOff");
						lookTime = 0f;
						isLookButton = false;
			
				}
		}
}
