/*
 * A gaze button that advances the carousel. When the Cursor-tagged collider enters it, it sends
 * CallHelpMessage and LockOn and fades in; after GData.PlayerButtonTimeLimit seconds of continued
 * gaze, it sends MoveRight to ControlSphere once. Leaving fades it back out and cancels the timer.
 * fadeInt selects the animation (1 in, -1 out, 0 idle), and Update interpolates alpha and x/y
 * scale linearly from the values captured on enter or exit.
 */
using UnityEngine;

public class GFoward : MonoBehaviour {

	private int counter;
	private int fadeInt;
	private float lookTime;
	private float animationTime;
	private bool isLookButton;
	private float fadeInTime;
	private float fadeOutTime;
	private Vector3 buttonScale;

	private float scaleTimes;
	
	//ボタンの基本色
	Renderer rend;
	Color tempColor;
	Color firstColor;
	
	//ボタンのスケール
	Vector3 tempScale;
	Vector3 firstScale;

	GameObject cursorFront;

	GameObject helpMessage;
	GameObject controlSphere;

	// Use this for initialization
	void Start () {

		counter = 0;

		fadeInt = 0;
		lookTime = 0;
		animationTime = 0;
		isLookButton = false;
		fadeInTime = 0.1f;
		fadeOutTime = 0.15f;
		
		scaleTimes = 1.2f;
		
		buttonScale = gameObject.transform.localScale;
		tempScale = buttonScale;

		rend = GetComponent<Renderer> ();
		rend.enabled = true;
		
		tempColor = rend.material.color;
		tempColor.a = 0.3f;
		rend.material.color = tempColor;

		cursorFront = GameObject.Find ("CursorFront");

		helpMessage = GameObject.Find ("HelpMessage");
		controlSphere = GameObject.Find ("ControlSphere");

	}
	
	// Update is called once per frame
	void Update () {
		if (fadeInt == 1) {
			animationTime += Time.deltaTime;
			
			// Interpolates linearly from the captured start. With a start alpha of 0.3 over 0.1 s,
			// at 0.05 s alpha is 5 × 0.05 + 0.3 = 0.55, and a scale x of 1 heading to 1.2 reaches
			// 1.1.
			tempColor.a = ((0.8f - firstColor.a) / fadeInTime) * (animationTime) + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = ((buttonScale.x * scaleTimes - firstScale.x) / fadeInTime) * (animationTime) + firstScale.x;
			tempScale.y = ((buttonScale.y * scaleTimes - firstScale.y) / fadeInTime) * (animationTime) + firstScale.y;
			gameObject.transform.localScale = tempScale;
			
			if (animationTime >= fadeInTime) {
				tempColor.a = 0.8f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		} else if (fadeInt == -1) {
			animationTime += Time.deltaTime;
			
			tempColor.a = ((0.3f - firstColor.a) / fadeOutTime) * (animationTime) + firstColor.a;
			rend.material.color = tempColor;
			
			tempScale.x = ((buttonScale.x - firstScale.x) / fadeOutTime) * (animationTime) + firstScale.x;
			tempScale.y = ((buttonScale.y - firstScale.y) / fadeOutTime) * (animationTime) + firstScale.y;
			gameObject.transform.localScale = tempScale;
			
			if (animationTime >= fadeOutTime) {
				tempColor.a = 0.3f;
				rend.material.color = tempColor;
				fadeInt = 0;
			}
		}

		if (isLookButton) {
			lookTime += Time.deltaTime;
			if (lookTime >= GData.PlayerButtonTimeLimit) {
				counter += 1;
				lookTime = 0;
				// Clearing the flag fires the move once per gaze; the cursor must leave and
				// re-enter to fire it again.
				isLookButton = false;
				controlSphere.SendMessage("MoveRight");

			}
		} 
	}

	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag == "Cursor"){
			helpMessage.SendMessage("CallHelpMessage",GData.MyLanguagePack[39]);
			cursorFront.SendMessage("LockOn",GData.PlayerButtonTimeLimit);
			fadeInt = 1;
			animationTime = 0;
			isLookButton = true;
			firstColor = rend.material.color;
			firstScale = gameObject.transform.localScale;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Cursor"){
			cursorFront.SendMessage("LockOff");
			fadeInt = -1;
			lookTime = 0;
			animationTime = 0;
			isLookButton = false;
			// Capturing the current alpha and scale lets an exit during the fade-in reverse from
			// where it is, without a jump.
			firstColor = rend.material.color;
			firstScale = gameObject.transform.localScale;
		}
	}
	
}
