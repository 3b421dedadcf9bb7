/*
 * Handles the scene holder while an ad may be playing. A touch or a double nod either sends ADEnd
 * to MediaPlayerAD, while the ad is still running, or moves the menu and its outline to MenuSpot
 * once the ad has ended and a short lock has elapsed. ADEnd starts that lock, marks the ad
 * finished and restores the starting layout at FirstMenuSpot. Nod detection and the start-up
 * alignment work the same way as in AllobjectTM.
 */
using UnityEngine;

public class AllobjectVVP : MonoBehaviour {

	float firstStartResetTime;
	float nodTime;
	float nowSeeOrientX;
	float pastSeeOrientX;
	float tempSeeOrientX;
	/// <summary>
	/// Seconds since ADEnd set the lock. It is never reset to zero, so once it passes 1 the menu
	/// path stays open.
	/// </summary>
	float lockTime;
	
	int resetCount;
	
	int goCount;
	
	bool goDown;
	bool goUP;
	bool okDown;	
	bool okUP;
	bool lockOk;
	/// <summary>
	/// Starts true when GData.isNoAD is set; otherwise it waits for ADEnd.
	/// </summary>
	bool isAdEnd;
	bool timeCount;

	float nodTimeLimit;
	
	Vector3 tempPosition;

	GameObject menuSpot;
	GameObject outLineVVP;
	GameObject menuBundle;
	GameObject resetTarget;
	GameObject firstMenuSpot;
	GameObject mediaPlayerAD;
	GameObject cardboardHead;
	
	// Use this for initialization
	void Start () {
		Cardboard.SDK.VRModeEnabled = GData.MonoOrStereo;
		menuSpot = GameObject.Find ("MenuSpot");
		outLineVVP = GameObject.Find ("OutLineVVP");
		menuBundle = GameObject.Find ("MenuBundle");
		resetTarget = GameObject.Find ("ResetTarget");
		firstMenuSpot = GameObject.Find ("FirstMenuSpot");
		mediaPlayerAD = GameObject.Find ("MediaPlayerAD");
		cardboardHead = GameObject.FindWithTag ("CardboardHead");

		firstStartResetTime = 0;
		tempSeeOrientX = 0;
		lockTime = 0;
		resetCount = 0;

		goCount = 0;
		goDown = false;
		goUP = false;
		okDown = false;
		okUP = false;
		lockOk = false;
		timeCount = false;

		if (GData.isNoAD) {
			isAdEnd = true;
		} else {
			isAdEnd = false;
		}
		nodTimeLimit = 1.2f;

		transform.rotation = resetTarget.transform.rotation;

		pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;

		tempPosition = menuBundle.gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		
		//lockTime
		if (lockOk) {
			lockTime += Time.deltaTime;
			// The lock lasts two seconds, and touches and nods that would send ADEnd are ignored
			// during it. The menu path opens after the first second of the lock.
			if(lockTime > 2){
				lockOk = false;
			}
		}
		//lockTime End
		
		if (Input.touchCount == 1) {
			// Before the ad has ended, or within a second of its end, a touch instead sends ADEnd
			// to MediaPlayerAD, unless MedaiPlayerADVVPGUI.isSkipOk is set or the lock is active.
			if (isAdEnd && lockTime > 1) {
				//Back to Menu
				menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
				outLineVVP.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				outLineVVP.gameObject.transform.position = menuSpot.gameObject.transform.position;
			}
			else if(!MedaiPlayerADVVPGUI.isSkipOk && !lockOk){
				mediaPlayerAD.SendMessage("ADEnd");
			}
		}
		
		// A double nod makes the same choice as a touch. goCount is cleared only when one branch
		// acts; otherwise it stays at 2 until the nod window expires.
		if (goCount == 2) {
			if(isAdEnd && lockTime > 1){
				//Back to Menu
				menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
				outLineVVP.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				outLineVVP.gameObject.transform.position = menuSpot.gameObject.transform.position;

				goCount = 0;
			}else if(!MedaiPlayerADVVPGUI.isSkipOk && !lockOk){
				mediaPlayerAD.SendMessage ("ADEnd");				
				goCount = 0;
			}
		}//goToResetPosistion End
		
		// Unlike the touch reset, this alignment is applied only on each 0.05 s tick, ten times in
		// all.
		if (resetCount < 10) {
			firstStartResetTime += Time.deltaTime;
			if(firstStartResetTime >= 0.05f){
				transform.rotation = resetTarget.transform.rotation;
				firstStartResetTime = 0;
				resetCount ++;
			}
		}//resetSet End
		
		
		//DoubleNod
		if (timeCount) {
			nodTime += Time.deltaTime;	
		}

		if (nodTime > nodTimeLimit) {
			goCount = 0;
			goDown = false;
			goUP = false;
			okDown = false;	
			okUP = false;
			nodTime = 0;
			timeCount = false;
		}
		
		nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
		
		// Uses the same down and up stroke tracking as AllobjectTM. Two completed nods set goCount
		// to 2, and the check above acts on it in the next frame.
		if (((nowSeeOrientX - pastSeeOrientX) > 0 && (nowSeeOrientX - pastSeeOrientX) < 300) || ((nowSeeOrientX - pastSeeOrientX) < -300 && 
		    !okDown)) {
            //downMove
			goUP = false;
			if (goDown) {
				if ((nowSeeOrientX - pastSeeOrientX) > 0) {
					tempSeeOrientX += (nowSeeOrientX - pastSeeOrientX);
				}
				if (tempSeeOrientX > GData.NodeAngle) {					
					okDown = true;
					timeCount = true;
					tempSeeOrientX = 0;
				}
			}
			else {
				tempSeeOrientX = 0;
			}
			goDown = true;
		}
        else if (((nowSeeOrientX - pastSeeOrientX) < 0 && (nowSeeOrientX - pastSeeOrientX) > -300) || ((nowSeeOrientX - pastSeeOrientX) > 300 && 
		          !okUP)) {
            //upMove
			goDown = false;
			if (goUP) {
				if ((nowSeeOrientX - pastSeeOrientX) < 0) {
					tempSeeOrientX += (pastSeeOrientX - nowSeeOrientX);
				}
				if (tempSeeOrientX > GData.NodeAngle) {
					tempSeeOrientX = 0;
					if(okDown){
						goCount ++;
						okDown = false;
					}
					okUP = true;
				}
			}
			else {
				tempSeeOrientX = 0;
			}
			goUP = true;
		}
		else{
            //pass
			tempSeeOrientX = 0;
			goDown = false;
			goUP = false;			
		}		
		pastSeeOrientX = nowSeeOrientX;		
	}
	
	/// <summary>
	/// Unlike the menu path, this returns the menu and outline to FirstMenuSpot rather than
	/// MenuSpot.
	/// </summary>
	void allReset() {
		transform.rotation = resetTarget.transform.rotation;
		menuBundle.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
		menuBundle.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;
		outLineVVP.gameObject.transform.rotation = firstMenuSpot.gameObject.transform.rotation;
		outLineVVP.gameObject.transform.position = firstMenuSpot.gameObject.transform.position;
	}
	/// <summary>
	/// Handler for the ADEnd message. It starts the two-second lock, marks the ad finished and
	/// restores the starting placement.
	/// </summary>
	void ADEnd(){
		lockOk = true;
		isAdEnd = true;
		allReset ();
	}
}
