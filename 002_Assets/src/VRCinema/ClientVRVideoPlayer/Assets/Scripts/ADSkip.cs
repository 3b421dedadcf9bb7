/*
 * Gaze button that ends an advertisement. When the object tagged Cursor enters its trigger, the
 * button fades in and the cursor front is told to LockOn for GData.PlayerButtonTimeLimit seconds.
 * If the cursor stays that long, Update sends LockOff to the cursor front and ADEnd to
 * MediaPlayerAD. Leaving cancels the dwell and fades the button back to alpha 0.3. fadeInt selects
 * the animation: 1 in, -1 out, 0 idle.
 */
using UnityEngine;
public class ADSkip : MonoBehaviour {
	private int fadeInt;
	private float lookTime;
	private float animationTime;
	private bool isLookButton;

	private float fadeInTime;
	private float fadeOutTime;
	private float scaleTimes;

	private Vector3 buttonScale;
	private Renderer rend;
	private Color tempColor;
	private Color firstColor;
	private Vector3 tempScale;
	private Vector3 firstScale;
	private Vector3 tempPostion;
	private GameObject cursorFront;
	private GameObject mideaPlayerAD;
	
	void Start () {
		fadeInt = 0;
		lookTime = 0f;
		animationTime = 0f;
		isLookButton = false;

		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;
		// A factor of 1 makes the hover animation target the rest scale, so this button does not
		// grow.
		scaleTimes = 1f;

		buttonScale = this.transform.localScale;
		tempScale = buttonScale;
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		tempColor = rend.material.color;
		tempColor.a = 0.3F;
		rend.material.color = tempColor;
		
		cursorFront = GameObject.Find ("CursorFront");
		mideaPlayerAD = GameObject.Find ("MediaPlayerAD");
	}
	

	void Update () {
		//fade in
		if (fadeInt == 1) {
			animationTime += Time.deltaTime;
			// Linear ramp from the value captured on trigger entry: with firstColor.a 0.3 and 0.05
			// s elapsed, (0.8-0.3)/0.1*0.05+0.3 gives 0.55.
			tempColor.a = (0.8F - firstColor.a) / fadeInTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			tempScale.x = (buttonScale.x * scaleTimes - firstScale.x) / fadeInTime * animationTime + firstScale.x;
			tempScale.y = (buttonScale.y * scaleTimes - firstScale.y) / fadeInTime * animationTime + firstScale.y;
			this.transform.localScale = tempScale;
			if (animationTime >= fadeInTime) {
				tempColor.a = 1F;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
			
		}
		//fade out
		else if (fadeInt == -1) 
		{
			animationTime += Time.deltaTime;
			tempColor.a = (0.3F - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			tempScale.x = (buttonScale.x - firstScale.x) / fadeOutTime * animationTime + firstScale.x;
			tempScale.y = (buttonScale.y - firstScale.y) / fadeOutTime * animationTime + firstScale.y;
			this.transform.localScale = tempScale;
			if (animationTime >= fadeOutTime) {
				tempColor.a = 0.3F;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}
		
		if (isLookButton) {
			lookTime += Time.deltaTime;
			// Fires once per entry: isLookButton is cleared, so nothing repeats until the cursor
			// leaves and re-enters.
			if (lookTime >= GData.PlayerButtonTimeLimit) {
				
				lookTime = 0f;
				isLookButton = false;
				cursorFront.SendMessage("LockOff");
				mideaPlayerAD.SendMessage("ADEnd");
				
			}
			
			
		}
	}


	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Cursor") {
			
			cursorFront.SendMessage("LockOn", GData.PlayerButtonTimeLimit);
			fadeInt = 1;
			animationTime = 0f;
			
			isLookButton = true;
			// Capturing the current colour and scale lets a fade start where an interrupted one
			// stopped instead of jumping.
			firstColor = rend.material.color;
			firstScale = this.transform.localScale;
			
		}
	}
	
	
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Cursor") {
			
			cursorFront.SendMessage("LockOff");
			fadeInt = -1;
			lookTime = 0f;
			animationTime = 0f;
			
			isLookButton = false;
			firstColor = rend.material.color;
			firstScale = this.transform.localScale;
			
		}
	}



}
