/*
 * Gaze button that steps the movie list forward one page. When the cursor collider enters, the
 * button fades to full opacity and grows, and CursorFront is told to lock on. If the cursor stays
 * for GData.CLButtonTimeLimit seconds, GData.CLMovieListNum is incremented and CPU is asked to
 * reload the current category and move the list by 1. Leaving cancels the dwell and fades the
 * button back.
 */
using UnityEngine;

public class CLMovieListRight : MonoBehaviour
{
	
	int counter = 0;    
	
	int fadeInt = 0;
	float lookTime = 0f;
	float animationTime = 0f;
	bool isLookButton = false;
	float fadeInTime = 0.1f, fadeOutTime = 0.15f;
	float scaleTimes = 1.2f;
	
	Vector3 buttonScale;
	Renderer rend;
	Color tempColor, firstColor;
	Vector3 tempScale, firstScale;
	Vector3 tempPosition;

	//Game Object
	GameObject CPU;
	GameObject cursorFront;
	
	void Start(){
		counter = 0;
		fadeInt = 0;
		lookTime = 0f;
		animationTime = 0f;
		isLookButton = false;
		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;
		scaleTimes = 1.2f;
		
		// The scale at Start is the rest size; fade-in targets 1.2 times it in x and y, fade-out
		// returns to it, and z is never touched.
		buttonScale = transform.localScale;
		tempScale = buttonScale;
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		// Initial alpha is 0.3, but a finished fade-out settles at 0.5, so the button is dimmer
		// before its first hover than after.
		tempColor.a = 0.3f;
		rend.material.color = tempColor;

		CPU = GameObject.Find("CPU");
		cursorFront=GameObject.Find("CursorFront");		
	}

	void Update(){
		//Tap Animation
		if(fadeInt == 1){
			//fade in
			animationTime = animationTime + Time.deltaTime;
			
			// Linear interpolation from the entry alpha to 1 over fadeInTime; starting from 0.3,
			// after 0.05 s alpha is 7 * 0.05 + 0.3 = 0.65.
			tempColor.a = ((1f-firstColor.a)/fadeInTime)*animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = ((buttonScale.x*scaleTimes - firstScale.x) /  fadeInTime)*animationTime + firstScale.x;
			tempScale.y = ((buttonScale.y*scaleTimes - firstScale.y) /  fadeInTime)*animationTime + firstScale.y;
			transform.localScale = tempScale;
			
			// The final frame can pass fadeInTime, so alpha is set to exactly 1; scale keeps its
			// last interpolated value.
			if(animationTime >= fadeInTime){
				tempColor.a = 1f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}else if(fadeInt == -1){
			//fade out
			animationTime = animationTime + Time.deltaTime;
			
			tempColor.a = ((0.5f-firstColor.a)/fadeOutTime)*animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = ((buttonScale.x - firstScale.x) /  fadeOutTime)*animationTime + firstScale.x;
			tempScale.y = ((buttonScale.y - firstScale.y) /  fadeOutTime)*animationTime + firstScale.y;
			transform.localScale = tempScale;
			
			if(animationTime >= fadeOutTime){
				tempColor.a = 0.5f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		//Tap Event
		if(isLookButton == true){
			lookTime = lookTime + Time.deltaTime;
			
			// Fires once per entry because isLookButton is cleared; another step needs the cursor
			// to leave and re-enter.
			if(lookTime >= GData.CLButtonTimeLimit){	
				counter++;
				lookTime = 0f;
				isLookButton = false;
				
				// The shared page number changes before the messages, so CPU handlers reading it
				// during these synchronous SendMessage calls see the new value.
				GData.CLMovieListNum =GData.CLMovieListNum+1;
				
				CPU.SendMessage("CallCategoryContents",GData.CLListCategoryNum);
				CPU.SendMessage("AllListMove", 1);
			}
		}		
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Cursor" ){	
			cursorFront.SendMessage("LockOn", GData.CLButtonTimeLimit);
			
			fadeInt = 1;
			animationTime = 0f;
			
			isLookButton = true;
			// Start values come from the current look, so entering during a running fade-out
			// continues from where it is instead of jumping.
			firstColor = rend.material.color;
			firstScale = transform.localScale;
		}
	}
	
	void OnTriggerExit(Collider other){
		
		if(other.gameObject.tag == "Cursor"){
			cursorFront.SendMessage("LockOff");
			fadeInt = -1;
			// Dwell progress is discarded on exit, so each entry needs the full time limit.
			lookTime = 0;
			animationTime = 0;
			isLookButton = false;
			
			firstColor = rend.material.color;
			firstScale = transform.localScale;
		}
	}
	
	
	void NoRignt(){
		tempPosition = transform.localPosition;
		// Only local z changes: NoRignt sets it to 10 and OkRignt back to 0, keeping x and y.
		tempPosition.z = 10f;
		transform.localPosition = tempPosition;
	}
	
	void OkRignt(){
		tempPosition = transform.localPosition;
		tempPosition.z = 0f;
		transform.localPosition = tempPosition;
	}
}
