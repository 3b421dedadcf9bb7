/*
 * Recenters this object to ResetTarget's rotation after a single touch or two head nods, with the
 * nods read from the head's pitch. Start applies the mono/stereo setting and moves the cursor up
 * to y 10. Update holds the object on ResetTarget for a few ticks and then lowers the cursor. A
 * nod counts when the pitch rises by more than GData.NodeAngle and then falls by more than it.
 * goCount and the nod flags reset 1.2 s after the first recognized rise.
 */
using UnityEngine;

public class Allobject : MonoBehaviour {
	
	private int goCount;
	private int resetCount;
	private bool goUP;
	private bool goDown; 
	private bool okUP;
	private bool okDown;
	private bool timeCount;
	
	private float nodTime;
	private float nowSeeOrientX;
	private float pastSeeOrientX;
	private float tempSeeOrientX;
	private float firstStartResetTime;
	private float nodTimeLimit;

	private Vector3 cursorposition;
	
	private GameObject cursor;
	private GameObject resetTarget;
	private GameObject cardboardHead;
	
	void Start () {
		Cardboard.SDK.VRModeEnabled = GData.MonoOrStereo;
		cursor = GameObject.FindWithTag("Cursor");
		resetTarget = GameObject.Find("ResetTarget");
		cardboardHead = GameObject.FindWithTag("CardboardHead");
		
		goCount = 0;
		resetCount = 0;
		goUP = false;
		goDown = false;
		okUP = false;
		okDown = false;
		timeCount = false;
		
		tempSeeOrientX = 0.0f;
		firstStartResetTime = 0.0f;
		nodTimeLimit = 1.2f;
		
		pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;

		cursorposition = cursor.transform.localPosition;
		cursorposition.y = 10.0f;
		cursor.transform.localPosition = cursorposition;
	}

	void Update () {
		// A touch or two nods both recenter; clearing goCount means the next recenter needs two
		// new nods.
		if(Input.touchCount == 1 || goCount == 2){
			goCount = 0;
			transform.rotation = resetTarget.transform.rotation;
		}

		// ResetTarget is enforced for five ticks of 0.05 s; once four have passed, the cursor
		// drops to y 0.
		if(resetCount < 5){
			transform.rotation = resetTarget.transform.rotation;
			firstStartResetTime += Time.deltaTime;
			if(firstStartResetTime >= 0.05f){
				firstStartResetTime = 0.0f;
				resetCount++;
			}	
			if(resetCount == 4){
				cursorposition.y = 0.0f;
				cursor.transform.localPosition = cursorposition;
			}
		}
		
		// Later rises do not restart the timer, so both nods must finish within 1.2 s of the first
		// recognized rise.
		if(timeCount){nodTime += Time.deltaTime;}
		if(nodTime > nodTimeLimit){
			goCount = 0;
			goDown = false;
			goUP = false;
			okDown = false;
			okUP = false;
			nodTime = 0.0f;
			timeCount = false;
		}
		
		nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
		// Euler x lies in 0–360, so a step beyond ±300 means the angle wrapped: 359 to 1 gives
		// −358, which is a rise of 2. Wrapped frames keep the direction but add nothing, and the
		// first frame in a new direction only clears the sum.
		if((nowSeeOrientX - pastSeeOrientX > 0 && nowSeeOrientX - pastSeeOrientX < 300.0f) || (nowSeeOrientX - pastSeeOrientX < -300.0f && !okDown)){
			goUP = false;
			if(goDown){
				if(nowSeeOrientX - pastSeeOrientX > 0){tempSeeOrientX += (nowSeeOrientX - pastSeeOrientX);}
				if(tempSeeOrientX > GData.NodeAngle){
					okDown = true;
					timeCount = true;
					tempSeeOrientX = 0.0f;
				}
			}
			else{
				tempSeeOrientX = 0.0f;
			}
			goDown = true;
			
		}else if((nowSeeOrientX - pastSeeOrientX < 0 && nowSeeOrientX - pastSeeOrientX > -300.0f) || (nowSeeOrientX - pastSeeOrientX > 300.0f && !okUP)){
			goDown = false;
			if(goUP){
				if(nowSeeOrientX - pastSeeOrientX < 0){tempSeeOrientX += (pastSeeOrientX - nowSeeOrientX);}
				if(tempSeeOrientX > GData.NodeAngle){
					tempSeeOrientX = 0.0f;
					// A fall adds to goCount only after a recognized rise, and clearing okDown
					// makes each rise count once.
					if(okDown){
						goCount++;
						okDown = false;
					}
					okUP = true;	
				}
			}
			else{		
				tempSeeOrientX = 0.0f;
			}
			goUP = true;
			
		}else{
			tempSeeOrientX = 0.0f;
			goDown = false;
			goUP = false;
		}
		
		pastSeeOrientX = nowSeeOrientX;
	}

	void allreset(){
		transform.rotation = resetTarget.transform.rotation;
	}
}
