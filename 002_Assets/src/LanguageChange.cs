/*
 * One selectable language button, identified by LanguageCode. Looking at an unselected button for
 * 1.5 seconds makes its language current. The code is written to GData.MyLanguage and PlayerPrefs,
 * the other language buttons are sent FocusOut, and LanguageData, CPU and AudioSelect are
 * messaged. isLanguageCheck marks the current choice, and while it is set, cursor enter and exit
 * are ignored. The highlight tween and the dwell timer run side by side in Update.
 */
using UnityEngine;

public class LanguageChange : MonoBehaviour {
	
	int fadeInt;

	float lookTime;
	float animationTime;

	bool isLookButton;
	bool isLanguageCheck;


	float timeLimit;
	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;

	/// <summary>
	/// Compared with GData.MyLanguage in Start and with "en", "kr" and "cn" on commit. A code that
	/// matches none of these sends FocusOut to all three buttons.
	/// </summary>
	public string LanguageCode;

	// obj position & scale
	Vector3 buttonScale;
	
	// texture opacity
	Renderer rend;
	Color tempColor;
	Color firstColor;

	Vector3 tempScale;
	Vector3 firstScale;


	GameObject EN;
	GameObject KR;
	GameObject CN;
	GameObject CPU;

	GameObject cursorFront;
	GameObject languageData;
	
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

		// set texture opacity
		this.rend = GetComponent<Renderer>();
		this.rend .enabled = true;
		this.tempColor = rend.material.color;

		this.buttonScale = this.transform.localScale;
		this.tempScale = this.buttonScale;


		// The button matching the stored language starts selected and fully opaque; the others
		// start at alpha 0.3.
		if (GData.MyLanguage == LanguageCode) {
			this.isLanguageCheck = true;
			this.tempColor.a = 1f;
			this.rend .material.color = tempColor;
		} else {
			this.isLanguageCheck = false;
			this.tempColor.a = 0.3f;
			this.rend .material.color = tempColor;
		}
		



		this.EN    = GameObject.Find ("en");
		this.KR    = GameObject.Find ("kr");
		this.CN    = GameObject.Find ("cn");
		this.CPU   = GameObject.Find ("CPU");

		this.cursorFront   = GameObject.Find ("CursorFront");
		this.languageData = GameObject.Find ("LanguageData");

	}
	
	// Update is called once per frame
	void Update () {


		// fadeIn
		if (this.fadeInt == 1) {
			this.animationTime += Time.deltaTime;

			// Alpha goes linearly from its value at enter to 0.8 in 0.1 s, and x and y scale
			// toward 1.2 times the start size. For example, starting from 0.3, alpha is 0.55
			// halfway through, at 0.05 s.
			this.tempColor.a = ((0.8f - this.firstColor.a) / this.fadeInTime ) * this.animationTime + this.firstColor.a;
			this.rend.material.color = this.tempColor;

			this.tempScale.x = ((this.buttonScale.x * this.scaleTimes - this.firstScale.x) / this.fadeInTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y * this.scaleTimes - this.firstScale.y) / this.fadeInTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;


			if(this.animationTime >= this.fadeInTime){
				this.tempColor.a = 0.8f;
				this.rend.material.color = this.tempColor;
				this.fadeInt = 0;
			}


		} 
		else if (this.fadeInt == -1) {
			
			this.animationTime += Time.deltaTime;
			
			this.tempColor.a = ((0.3f - this.firstColor.a) / this.fadeOutTime ) * this.animationTime + this.firstColor.a;
			this.rend.material.color = this.tempColor;
			
			this.tempScale.x = ((this.buttonScale.x - this.firstScale.x) / this.fadeOutTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y - this.firstScale.y) / this.fadeOutTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;

			if(this.animationTime >= this.fadeOutTime){
				this.tempColor.a = 0.3f;
				this.rend.material.color = this.tempColor;
				this.fadeInt = 0;
			}
			
		}

		if (this.isLookButton) {
			
			this.lookTime += Time.deltaTime;
			
			// This needs 1.5 s of continuous gaze; the fade-in has already finished at 0.1 s.
			if(lookTime >= timeLimit){
				
				// Setting isLanguageCheck here makes the next OnTriggerExit a no-op, so the button
				// keeps its highlighted state after the cursor leaves.
				this.isLanguageCheck = true;
				this.isLookButton = false;
				this.lookTime = 0;

				GData.MyLanguage = this.LanguageCode;
				// The cursor lock is released here because the exit handler will ignore the cursor
				// leaving.
				this.cursorFront.SendMessage("LockOff");
				this.languageData.SendMessage("CallLanguage");

				PlayerPrefs.SetString("MyLanguage", this.LanguageCode);

				// Of the buttons named en, kr and cn, only the one whose name equals LanguageCode
				// is skipped.
				if(LanguageCode != "en"){ this.EN.SendMessage("FocusOut") ; }
				if(LanguageCode != "kr"){ this.KR.SendMessage("FocusOut") ; }
				if(LanguageCode != "cn"){ this.CN.SendMessage("FocusOut") ; }

				this.CPU.SendMessage("LeftJSONdata");
				this.CPU.SendMessage("RightJSONdata");

				GameObject.Find ("AudioSelect").SendMessage("playMyAudio");
				
			}
		}
		
	}
	
	// detectors - make function when cursor glance over the detector collider
	void OnTriggerEnter(Collider other){
		// Ignored for the current language, so the selected button cannot restart its dwell.
		if (other.gameObject.tag == "Cursor" && !this.isLanguageCheck) {
			this.cursorFront.SendMessage("LockOn" , timeLimit);
			this.fadeInt = 1;
			this.animationTime = 0;
			this.isLookButton = true;
			this.firstColor = rend.material.color;
			this.firstScale = this.transform.localScale;
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Cursor" && !this.isLanguageCheck) {
			this.cursorFront.SendMessage("LockOff");
			this.fadeInt = -1;
			this.lookTime = 0;
			this.animationTime = 0;
			this.isLookButton = false;
			this.firstColor = rend.material.color;
			this.firstScale = this.transform.localScale;
		}
	}

	/// <summary>
	/// Sent by another language's commit step. It clears the selection and fades this button back
	/// to 0.3, so it can be gazed at and chosen again.
	/// </summary>
	void FocusOut(){
		this.fadeInt = -1;
		this.lookTime = 0;
		this.animationTime = 0;
		this.isLookButton = false;
		this.isLanguageCheck = false;
		this.firstColor = rend.material.color;
		this.firstScale = this.transform.localScale;
	}


}
