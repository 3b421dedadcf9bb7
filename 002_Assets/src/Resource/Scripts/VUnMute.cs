/*
 * An unmute button activated by gaze, paired with VMute. When the Cursor-tagged object enters, it
 * brightens and grows. After GData.PlayerButtonTimeLimit seconds it sets GData.AllVolume to 0.5
 * and stores it in PlayerPrefs. It passes 0.5 to the camera bundle and the volume display, marks
 * VMute as changed, and swaps places with it. Leaving the trigger fades the button back.
 */
using UnityEngine;

public class VUnMute : MonoBehaviour {

	int counter;
	/// <summary>
	/// Fade state: 1 is fading in, -1 is fading out and 0 is idle. The interpolation runs from
	/// firstColor and firstScale.
	/// </summary>
	int fadeInt;
	float lookTime;
	float animationTime;
	bool isLookButton;
	/// <summary>
	/// Set through Changed by VMute after a swap. While it is true, entering gives FakeLockOn
	/// instead of starting the countdown. OnTriggerExit clears it.
	/// </summary>
	bool isChanged;
	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;
	Vector3 buttonScale;
	Renderer rend;
	Color tempColor;
	Color firstColor;
	Vector3 tempScale;
	Vector3 firstScale;
	Vector3 tempPostion;
	GameObject vMute , volumState, cursorFront, helpMessage, camerabundle;
	
	void Start () {

		counter = 0;
		fadeInt = 0;
		lookTime = 0f;
		animationTime = 0f;
		isLookButton = false;
		isChanged = false;
		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;
		scaleTimes = 1.2f;
		buttonScale = transform.localScale;
		tempScale = buttonScale;
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		tempColor.a = 0.3f;
		rend.material.color = tempColor;

		vMute = GameObject.Find("VMute");
		volumState = GameObject.Find("VolumState");
		cursorFront = GameObject.Find("CursorFront");
		helpMessage = GameObject.Find("HelpMessage");
		camerabundle = GameObject.FindWithTag("CameraBundle");
	}
	
	void Update () {

		if(fadeInt == 1){
			animationTime += Time.deltaTime;
			// For example, from 0.3 the alpha climbs 5 per second, reaching 0.55 at 0.05 s. x and
			// y scale ramp toward 1.2 times their original size.
			tempColor.a = (0.8f - firstColor.a)/fadeInTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			tempScale.x = (buttonScale.x * scaleTimes - firstScale.x)/fadeInTime*animationTime + firstScale.x;
			tempScale.y = (buttonScale.y * scaleTimes - firstScale.y)/fadeInTime*animationTime + firstScale.y;
			transform.localScale = tempScale;
			// The final frame usually passes fadeInTime. Alpha is then fixed at 1, while scale
			// keeps the last value computed.
			if(animationTime >= fadeInTime){
				tempColor.a = 1f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		else if(fadeInt == -1){
			animationTime += Time.deltaTime;
			tempColor.a = (0.3f - firstColor.a)/fadeOutTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			tempScale.x = (buttonScale.x - firstScale.x)/fadeOutTime*animationTime + firstScale.x;
			tempScale.y = (buttonScale.y - firstScale.y)/fadeOutTime*animationTime + firstScale.y;
			transform.localScale = tempScale;
			if(animationTime >= fadeOutTime){
				tempColor.a = 0.3f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}

		if(isLookButton == true){
			lookTime += Time.deltaTime;
			if(lookTime >= GData.PlayerButtonTimeLimit){
				counter += 1;
				lookTime = 0f;
				// Clearing the flag lets the action fire only once per entry.
				isLookButton = false;
				vMute.SendMessage("Changed");
				// Pushes this button to local z 20 and puts VMute at this button's x and y with z
				// 0.
				tempPostion = transform.localPosition;
				tempPostion.z = 20f;
				transform.localPosition = tempPostion;
				tempPostion.z = 0f;
				vMute.transform.localPosition = tempPostion;
				GData.AllVolume = 0.5f;
				PlayerPrefs.SetFloat("AllVolume", 0.5f);
				camerabundle.SendMessage("Mvolume", 0.5f);
				volumState.SendMessage("VolumMove", 0.5f);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Cursor"){
			// The help text is sent before the isChanged test, so it shows on every entry,
			// including just after a swap.
			helpMessage.SendMessage("CallHelpMessage", GData.MyLanguagePack[36]);
			if(isChanged == false){
				cursorFront.SendMessage("LockOn", GData.PlayerButtonTimeLimit);
				fadeInt = 1;
				animationTime = 0f;
				isLookButton = true;
				firstColor = rend.material.color;
				firstScale = transform.localScale;
			}
			else{
				cursorFront.SendMessage("FakeLockOn", GData.PlayerButtonTimeLimit);
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Cursor"){
			cursorFront.SendMessage("LockOff");
			fadeInt = -1;
			lookTime = 0f;
			animationTime = 0f;
			isLookButton = false;
			isChanged = false;
			firstColor = rend.material.color;
			firstScale = transform.localScale;
		}
	}

	void Changed(){
		isChanged = true;
	}
}
