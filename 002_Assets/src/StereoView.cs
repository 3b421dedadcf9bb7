/*
 * Counterpart of MonoView that switches the display to stereo mode. In Start, the saved
 * "MonoOrStereo" preference decides whether this button is shown or parked at local z 200. A 1.5
 * second gaze here sends Changed to MonoView and swaps the two buttons' places. It then records
 * stereo in GData and PlayerPrefs and loads the Intro scene asynchronously. isChanged is set when
 * MonoView sends Changed; until the cursor leaves, the next entry becomes a FakeLockOn instead of
 * a new dwell.
 */
using UnityEngine;

public class StereoView : MonoBehaviour {
	
	int fadeInt;

	float lookTime;
	float animationTime;

	bool isLookButton;
	bool isChanged;

	float timeLimit;
	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;

	
	// obj position & scale
	Vector3 buttonScale;
	
	Renderer rend;

	Vector3 tempScale;
	Vector3 firstScale;
	Vector3 tempPostion;


	GameObject monoView;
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
		this.isChanged = false;

		this.buttonScale = transform.localScale;
		this.tempScale = this.buttonScale;
		this.rend = GetComponent<Renderer>();
		this.rend .enabled = true;

		this.monoView = GameObject.Find ("MonoView");
		
		this.cursorFront   = GameObject.Find ("CursorFront");

		// With stereo saved, this button is hidden at z 200 and SettingText3 is blanked. For any
		// other stored value, the button stays shown and SettingText3 shows language pack text 26.
		if(PlayerPrefs.GetString ("MonoOrStereo") == "Stereo"){
			this.tempPostion = this.transform.localPosition;
			this.tempPostion.z = 200;
			this.transform.localPosition = this.tempPostion;

			GameObject.Find ("SettingText3").GetComponent<TextMesh> ().text = " ";
		}
		else{
			GameObject.Find ("SettingText3").GetComponent<TextMesh> ().text = GData.MyLanguagePack[26];
		}


	}
	
	// Update is called once per frame
	void Update () {
		
		
		// fadeIn
		if (this.fadeInt == 1) {
			this.animationTime += Time.deltaTime;
			
			// Scale-only tween: x and y go from their size at enter to 1.2 times the original in
			// 0.1 s.
			this.tempScale.x = ((this.buttonScale.x * this.scaleTimes - this.firstScale.x) / this.fadeInTime ) * this.animationTime + this.firstScale.x;
			this.tempScale.y = ((this.buttonScale.y * this.scaleTimes - this.firstScale.y) / this.fadeInTime ) * this.animationTime + this.firstScale.y;
			this.transform.localScale = tempScale;
			
			
			
			if(this.animationTime >= this.fadeInTime){
				this.fadeInt = 0;
			}
			
			
		} 
		else if (this.fadeInt == -1) {
			
			this.animationTime += Time.deltaTime;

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
				this.isLookButton = false;


				// Sent before the move, so MonoView, placed where this button and the cursor
				// already are, ignores the entry that follows.
				this.monoView.SendMessage("Changed");

				this.tempPostion = this.transform.localPosition;
				this.tempPostion.z = 200;
				this.transform.localPosition = this.tempPostion;

				// MonoView takes this button's x and y and is brought forward to z 0.
				this.tempPostion.z = 0;
				this.monoView.transform.localPosition = this.tempPostion;


				GameObject.Find ("SettingText3").GetComponent<TextMesh> ().text = " ";
				GameObject.Find ("SettingText4").GetComponent<TextMesh> ().text = GData.MyLanguagePack[26];
				

				GData.NodeAngle = 2;
				GData.MonoOrStereo = true;

				PlayerPrefs.SetString("MonoOrStereo", "Stereo");

				Application.LoadLevelAsync ("Intro");
			}
		}
		
	}
	
	// detectors - make function when cursor glance over the detector collider
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
			if(!this.isChanged){
				this.cursorFront.SendMessage("LockOn" , timeLimit);
				this.fadeInt = 1;
				this.animationTime = 0;
				this.isLookButton = true;
				this.firstScale = this.transform.localScale;
			}
			else{
				// While isChanged is set, entry only sends FakeLockOn with
				// GData.PlayerButtonTimeLimit; no scale-up or dwell starts.
				this.cursorFront.SendMessage("FakeLockOn" , GData.PlayerButtonTimeLimit);
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Cursor") {
			this.cursorFront.SendMessage("LockOff");
			this.fadeInt = -1;
			this.lookTime = 0;
			this.animationTime = 0;
			this.isLookButton = false;
			// Clearing isChanged on exit lets the next entry start a real dwell.
			this.isChanged = false;
			this.firstScale = this.transform.localScale;

		}
	}

	void Changed () {
		this.isChanged = true;
	}


	/// <summary>
	/// Chooses by the Cardboard VR mode flag, not by the saved preference. With VR mode on,
	/// SettingText3 is blanked; otherwise it shows language pack text 26.
	/// </summary>
	void ResetLanguage() {
		if (Cardboard.SDK.VRModeEnabled == true) {
			GameObject.Find ("SettingText3").GetComponent<TextMesh> ().text = " ";
		}
		else {
			GameObject.Find ("SettingText3").GetComponent<TextMesh> ().text = GData.MyLanguagePack[26];
		}
	}
}
