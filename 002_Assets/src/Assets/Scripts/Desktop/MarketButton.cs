/*
 * Runs a gaze button: while a collider tagged Cursor overlaps it, the button fades from 0.7 to
 * full alpha and grows to 1.1 times its size, and it eases back when the cursor leaves. If the
 * overlap lasts timeLimit seconds, it opens a store page through Application.OpenURL. The trigger
 * callbacks set the mode, record the current color and scale and reset the clocks. Update then
 * interpolates from that snapshot on every frame. CursorFront receives LockOn with the same time
 * limit on enter, and LockOff on exit.
 */
using UnityEngine;

public class MarketButton : MonoBehaviour {

	/// <summary>
	/// 1 means fading in, -1 means fading out and 0 means idle; Update runs at most one of the two
	/// branches per frame.
	/// </summary>
	private int fadeInt;
	private float lookTime;
	private float animationTime;
	private bool isLookButton;

	private float timeLimit;
	private float fadeInTime;
	private float fadeOutTime;
	private float scaleTimes;
	private Vector3 buttonScale;

	private Renderer rend;
	private Color tempColor;
	private Color firstColor;
	private Vector3 tempScale;
	private Vector3 firstScale;
	private GameObject cursorFront;

	private string MyLanguage;
	private bool isCanGoIntro;
	private int loadNum;
	private string okgoMessage;
	private string updateMessage;
	private string state;

	void Start () {
		timeLimit = 1.5f;

		fadeInt = 0;
		lookTime = 0;
		animationTime = 0;
		isLookButton = false;

		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;

		scaleTimes = 1.1f;

		buttonScale = this.transform.localScale;
		tempScale = buttonScale;

		rend = GetComponent<Renderer> ();
		rend.enabled = true;
		tempColor = rend.material.color;
		// The idle alpha of 0.7 is the same value the fade-out ends on, so the button starts in
		// its resting look.
		tempColor.a = 0.7f;
		rend.material.color = tempColor;

		cursorFront = GameObject.Find ("CursorFront");

	}

	void Update () {
		
		if (fadeInt == 1) { // fade in  
			animationTime += Time.deltaTime;
			
			// This is a linear ramp from the snapshot alpha to 1 over fadeInTime. For example,
			// starting from 0.7, after 0.05 s the alpha is (1-0.7)/0.1*0.05+0.7 = 0.85.
			tempColor.a = (1 - firstColor.a) / fadeInTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = (buttonScale.x * scaleTimes - firstScale.x) / fadeInTime * animationTime + firstScale.x;
			tempScale.y = (buttonScale.y * scaleTimes - firstScale.y) / fadeInTime * animationTime + firstScale.y;
			this.transform.localScale = tempScale;
			
			// The last frame's deltaTime usually carries animationTime past fadeInTime, so alpha
			// is snapped to exactly 1 before going idle.
			if(animationTime >= fadeInTime)
			{
				tempColor.a = 1;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}

		else if (fadeInt == -1) { // fade out
			
			animationTime += Time.deltaTime;
			
			
			tempColor.a = (0.7f - firstColor.a) / fadeOutTime * animationTime + firstColor.a;
			rend.material.color = tempColor;
			
			
			tempScale.x = (buttonScale.x - firstScale.x) / fadeOutTime * animationTime + firstScale.x;
			tempScale.y = (buttonScale.y - firstScale.y) / fadeOutTime * animationTime + firstScale.y;
			this.transform.localScale = tempScale;
			
			if(animationTime >= fadeOutTime)
			{
				tempColor.a = 0.7f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}


		// lookTime only grows while the cursor overlaps, and OnTriggerExit zeroes it, so the 1.5 s
		// must be continuous. The flag is cleared before OpenURL so the page opens once per gaze.
		if (isLookButton) {
			lookTime += Time.deltaTime;

			if(lookTime >= timeLimit)
			{
				lookTime = 0;
				isLookButton = false;
				Application.OpenURL("market://details?id=com.bravirex.vrworld");
			}

		}
	}
	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Cursor")
		{
			cursorFront.SendMessage("LockOn", timeLimit);
			
			fadeInt = 1; // fade in
			animationTime = 0;     
			isLookButton = true;
			
			// Recording the current look lets a fade that starts mid-animation continue from where
			// the button is, instead of jumping to the rest or hover state.
			firstColor = rend.material.color;
			firstScale = this.transform.localScale;
			
		}
	}
	void OnTriggerExit (Collider other) {
		if(other.gameObject.tag == "Cursor")
		{
			cursorFront.SendMessage("LockOff");
			
			fadeInt = -1; // fade out
			lookTime = 0;  
			animationTime = 0;     
			isLookButton = false;
			
			firstColor = rend.material.color;
			firstScale = this.transform.localScale;
		}
	}
}
