/*
 * Gaze button that ends the tutorial. When the cursor enters, it asks CursorFront to LockOn for
 * 1.5 s and animates to full opacity and 1.1× scale; leaving cancels the gaze and animates back to
 * 0.7 opacity and base scale. Holding the gaze for 1.5 s shows the head tutorial, deactivates
 * AppStart and sends tutorialEnd to AllObject.
 */
using UnityEngine;

public class TutorialButton1 : MonoBehaviour {
	
	/// <summary>
	/// Set to 1 while fading in, -1 while fading out and 0 when idle.
	/// </summary>
	int fadeInt;
	float lookTime;
	float animationTime;
	bool isLookButton;
	float timeLimit;
	float scaleTimes;
	float fadeInTime;
	float fadeOutTime;
	
	Vector3 buttonScale;
	Renderer rend;
	Color tempColor;
	Color firstColor;
	Vector3 tempScale;
	Vector3 firstScale;

	GameObject cursorFront;

	// Use this for initialization
	void Start () {
		
		fadeInt = 0;
		lookTime = 0;
		animationTime = 0;
		isLookButton = false;
		timeLimit = 1.5f;
		scaleTimes = 1.1f;
		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;
		
		buttonScale = transform.localScale;
		tempScale = buttonScale;
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		tempColor.a = 0.7f;
		rend.material.color = tempColor;

		cursorFront = GameObject.Find ("CursorFront");
	}
	
	// Update is called once per frame
	void Update () {
		if(fadeInt == 1){
			animationTime += Time.deltaTime;
			// Linear ramp from the captured start values. For example, from alpha 0.7, the point
			// 0.05 s into the 0.1 s fade gives 0.85.
			tempColor.a = (1 - firstColor.a)/fadeInTime*animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = (buttonScale.x*scaleTimes - firstScale.x)/fadeInTime*animationTime + firstScale.x;
			tempScale.y = (buttonScale.y*scaleTimes - firstScale.y)/fadeInTime*animationTime + firstScale.y;
			transform.localScale = tempScale;
			
			// Only alpha is snapped to its target at the end; the scale keeps its last ramped
			// value.
			if(animationTime >= fadeInTime){
				tempColor.a = 1;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		else if(fadeInt == -1){
			animationTime += Time.deltaTime;
			tempColor.a = (0.7f - firstColor.a)/fadeOutTime*animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = (buttonScale.x - firstScale.x)/fadeOutTime*animationTime + firstScale.x;
			tempScale.y = (buttonScale.y - firstScale.y)/fadeOutTime*animationTime + firstScale.y;
			transform.localScale = tempScale;			
			if(animationTime >= fadeOutTime){
				tempColor.a = 0.7f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		if(isLookButton){
			lookTime += Time.deltaTime;
			// lookTime restarts from zero on every exit, so the 1.5 s must be one continuous gaze.
			if(lookTime >= timeLimit){
				GameObject.Find("head").SetActive(true);
				GameObject.Find("HeadTutorialBundle").transform.localScale = new Vector3(1, 1, 1);
				lookTime = 0;
				isLookButton = false;
				GameObject.Find("AppStart").SetActive(false);
				
				GameObject.Find("AllObject").SendMessage("tutorialEnd");
			}
		}
	}
	void OnTriggerEnter(Collider other){	
		if (other.gameObject.tag =="Cursor"){
			cursorFront.SendMessage ("LockOn", timeLimit);
			fadeInt = 1;
			animationTime = 0;
			isLookButton = true;
			// Capturing the current values lets a fade that reverses midway continue from where
			// the previous one stopped.
			firstColor = rend.material.color;
			firstScale = transform.localScale;
		}
	}
	void OnTriggerExit(Collider other){	
		if(other.gameObject.tag =="Cursor"){
			cursorFront.SendMessage("LockOff");
			fadeInt = -1;
			lookTime = 0;
			animationTime = 0;
			isLookButton = false;
			firstColor = rend.material.color;
			firstScale = transform.localScale;
		}
	}
}
