/*
 * Handles head input on the tutorial screen. It sets VR mode from the saved MonoOrStereo
 * preference, and on a touch or during startup it recenters this object and moves AppStart onto
 * ResetTarget2. Double nods are detected as in Allobject, with a fixed 2-degree threshold. A
 * double nod loads Intro only after tutorialEnd has set isTutorial1; before that, counted nods
 * wait for the 1.2 s timeout to clear them.
 */
using UnityEngine;

public class AllobjectIntroTutorial : MonoBehaviour {

	private int goCount;
	private int resetCount;
	private bool goUP;
	private bool goDown; 
	private bool okUP;
	private bool okDown;
	private bool timeCount;
	private bool isTutorial1;

	private float nodTime;
	private float nowSeeOrientX;
	private float pastSeeOrientX;
	private float tempSeeOrientX;
	private float firstStartResetTime;
	private float limitAngle;
	private float nodTimeLimit;
	
	private GameObject resetTarget;
	private GameObject cardboardHead;
	private GameObject resetTarget2;
	private GameObject AppStart;
	private string MyLanguage;

	void Start () {
		// GetString returns an empty string for a missing key, so a first launch defaults to
		// stereo; any other stored value leaves VR mode unchanged.
		if(PlayerPrefs.GetString("MonoOrStereo") == string.Empty){
			Cardboard.SDK.VRModeEnabled = true;
		}else if(PlayerPrefs.GetString("MonoOrStereo") == "Stereo"){
			Cardboard.SDK.VRModeEnabled = true;
		}else if(PlayerPrefs.GetString("MonoOrStereo") == "Mono"){
			Cardboard.SDK.VRModeEnabled = false;
		}
		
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
		limitAngle = 2.0f;
		
		resetTarget = GameObject.Find ("ResetTarget");
		cardboardHead = GameObject.Find ("Head");
		resetTarget2 = GameObject.Find ("ResetTarget2");
		AppStart = GameObject.Find ("AppStart");
		pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
	}

	void Update () {
		// A touch resets goCount and restores the poses of both this object and AppStart.
		if(Input.touchCount == 1){
			goCount = 0;
			transform.rotation = resetTarget.transform.rotation;
			AppStart.transform.position = resetTarget2.transform.position;
			AppStart.transform.rotation = resetTarget2.transform.rotation;
		}
		
		// goCount is cleared first, so the async load is requested once and not on every frame.
		if(goCount == 2 && isTutorial1){
			goCount = 0;
			Application.LoadLevelAsync("Intro");
		}

		// For five ticks of 0.05 s, AppStart is held on ResetTarget2's pose and this object on
		// ResetTarget's rotation.
		if(resetCount < 5){
			AppStart.transform.position = resetTarget2.transform.position;
			AppStart.transform.rotation = resetTarget2.transform.rotation;
			transform.rotation = resetTarget.transform.rotation;
			firstStartResetTime += Time.deltaTime;
			if(firstStartResetTime >= 0.05f){
				firstStartResetTime = 0.0f;
				resetCount++;
			}	
		}
		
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
		if((nowSeeOrientX - pastSeeOrientX > 0 && nowSeeOrientX - pastSeeOrientX < 300.0f) || (nowSeeOrientX - pastSeeOrientX < -300.0f && !okDown)){
			goUP = false;
			if(goDown){
				if(nowSeeOrientX - pastSeeOrientX > 0){tempSeeOrientX += (nowSeeOrientX - pastSeeOrientX);}
				if(tempSeeOrientX > limitAngle){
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
				if(tempSeeOrientX > limitAngle){
					tempSeeOrientX = 0.0f;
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

	/// <summary>
	/// Enables the scene change on a double nod; nothing else in this class sets isTutorial1.
	/// </summary>
	void tutorialEnd(){
		isTutorial1 = true;
	}
}
