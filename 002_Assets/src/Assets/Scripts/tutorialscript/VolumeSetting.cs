/*
 * Gaze-focus button for the volume panel. It idles at 0.3 opacity with VolumBundle pushed 200
 * units along its local z. When the cursor enters, it fades to 0.8 opacity and 1.2× scale, tells
 * LanguageSetting to FocousOUT and brings VolumBundle to its local origin. The FocousOUT message
 * reverses all of this.
 */
using UnityEngine;

public class VolumeSetting : MonoBehaviour {

	int fadeInt;
	float animationTime;
	float fadeInTime;
	float fadeOutTime;
	float scaleTimes;
	
	Vector3 buttonScale;
	Renderer rend;
	Color tempColor;
	Color firstColor;
	Vector3 tempScale;
	Vector3 firstScale;

	GameObject volumBundle;
	GameObject languageSetting;

	// Use this for initialization
	void Start () {
	
		fadeInt = 0;
		animationTime = 0;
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

		volumBundle = GameObject.Find ("VolumBundle");
		languageSetting = GameObject.Find ("LanguageSetting");

		volumBundle.transform.localPosition = new Vector3 (0, 0, 200);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(fadeInt == 1){
			animationTime += Time.deltaTime;
			// Uses the same linear ramp as the tutorial button. Starting from 0.3, alpha is 0.55
			// after 0.05 s of the 0.1 s fade.
			tempColor.a = (0.8f - firstColor.a)/fadeInTime*animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = (buttonScale.x*scaleTimes - firstScale.x)/fadeInTime*animationTime + firstScale.x;
			tempScale.y = (buttonScale.y*scaleTimes - firstScale.y)/fadeInTime*animationTime + firstScale.y;
			transform.localScale = tempScale;

			if(animationTime >= fadeInTime){
				tempColor.a = 0.8f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		else if(fadeInt == -1){
			animationTime += Time.deltaTime;
			tempColor.a = (0.3f - firstColor.a)/fadeOutTime*animationTime + firstColor.a;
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
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag =="Cursor"){
			fadeInt = 1;
			animationTime = 0;
			// Start values are captured so the fade runs on from wherever an earlier fade-out
			// stopped.
			firstColor = rend.material.color;
			firstScale = transform.localScale;

			languageSetting.SendMessage ("FocousOUT");
			volumBundle.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	/// <summary>
	/// Focus ends only through this message, not when the cursor leaves, so VolumBundle stays at
	/// its origin until the message arrives.
	/// </summary>
	void FocousOUT(){
		fadeInt = -1;
		animationTime = 0;
		firstColor = rend.material.color;
		firstScale = transform.localScale;

		volumBundle.transform.localPosition = new Vector3 (0, 0, 200);
	}
}
