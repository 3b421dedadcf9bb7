/*
 * Back button for the settings screen: a 1.5 second gaze sends homeBundleSee to the CPU object.
 * Cursor entry starts the dwell, sends LockOn with the same 1.5 s and starts a scale-up tween.
 * Exit cancels the dwell, sends LockOff and shrinks the button back. Only scale is animated; the
 * renderer is enabled in Start, but its colour is never changed.
 */
using UnityEngine;

public class SettingBack : MonoBehaviour {
	
	int fadeInt;

	float lookTime;
	float animationTime;

	bool isLookButton;

	float timeLimit;
	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;

	
	// obj position & scale
	Vector3 buttonScale;
	
	Renderer rend;

	Vector3 tempScale;
	Vector3 firstScale;


	GameObject CPU;

	GameObject cursorFront;
	
	// Use this for initialization
	void Start () {
		
		this.fadeInt = 0;

		this.timeLimit = 1.5f;
		this.lookTime = 0;
		this.animationTime = 0;
		this.fadeInTime = 0.1f;
		this.fadeOutTime = 0.15f;
		this.scaleTimes = 1.2f;

		this.isLookButton = false;

		this.buttonScale = transform.localScale;
		this.tempScale = this.buttonScale;
		this.rend = GetComponent<Renderer>();
		this.rend .enabled = true;

		this.CPU = GameObject.Find ("CPU");

		this.cursorFront   = GameObject.Find ("CursorFront");

	}
	
	// Update is called once per frame
	void Update () {
		
		
		// fadeIn
		if (this.fadeInt == 1) {
			this.animationTime += Time.deltaTime;
			
			// x and y reach 1.2 times the original in 0.1 s. For example, with original x 2 and
			// start x 2, after 0.05 s x = (0.4 / 0.1) * 0.05 + 2 = 2.2.
			this.tempScale.x = ((this.buttonScale.x * this.scaleTimes - this.firstScale.x) / this.fadeInTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y * this.scaleTimes - this.firstScale.y) / this.fadeInTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;
			
			
			
			if(this.animationTime >= this.fadeInTime){
				this.fadeInt = 0;
			}
			
			
		} 
		else if (this.fadeInt == -1) {
			
			this.animationTime += Time.deltaTime;

			// Shrinks back to the original over 0.15 s, starting from whatever size the grow tween
			// had reached, because firstScale is captured at exit.
			this.tempScale.x = ((this.buttonScale.x - this.firstScale.x) / this.fadeOutTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y - this.firstScale.y) / this.fadeOutTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;
			
			if(this.animationTime >= this.fadeOutTime){
				this.fadeInt = 0;
			}
			
		}
				
		if (this.isLookButton) {
						
			this.lookTime += Time.deltaTime;
						
			if(lookTime >= timeLimit){
				this.lookTime = 0;
				// The dwell is cleared before the message, so homeBundleSee is sent once per gaze;
				// the cursor must leave and re-enter to send it again.
				this.isLookButton = false;
				
				CPU.SendMessage ("homeBundleSee" );
								
			}
		}
		
	}
	
	// detectors - make function when cursor glance over the detector collider
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
			this.cursorFront.SendMessage("LockOn" , timeLimit);
			this.fadeInt = 1;
			this.animationTime = 0;
			this.isLookButton = true;
			this.firstScale = this.transform.localScale;

		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Cursor") {
			this.cursorFront.SendMessage("LockOff");
			this.fadeInt = -1;
			this.lookTime = 0;
			this.animationTime = 0;
			this.isLookButton = false;
			this.firstScale = this.transform.localScale;

		}
	}
}
