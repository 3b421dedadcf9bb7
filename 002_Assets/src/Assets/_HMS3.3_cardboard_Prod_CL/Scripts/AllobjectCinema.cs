/*
 * Keeps this object's rotation aligned with a reset target and detects a double head nod from the
 * camera's pitch. For about the first half second the rotation is snapped to ResetTarget every
 * frame. After that it is snapped again on a one-finger touch or after two completed nods. Each
 * frame Update compares the head's x Euler angle with the last frame's value and adds up movement
 * in one direction. A nod counts when a rise past GData.NodeAngle is followed by a fall past it.
 */
using UnityEngine;

public class AllobjectCinema : MonoBehaviour
{
	//For Reset Angle Target
	GameObject resetTarget;
	//Camera Target
	GameObject cardboardHead;

	/// <summary>
	/// Counts 0.05-second steps of the startup snapping; at 10 the snapping stops, so it lasts
	/// roughly 0.5 seconds.
	/// </summary>
	int resetCount;
	/// <summary>
	/// Number of completed nods; reaching 2 triggers a reset and sets it back to 0.
	/// </summary>
	int goCount;
	
	//For Check Velocity
	float nodTimeLimit= 1.2f;
	float nodTime;
	
	float firstStartResetTime = 0f;
	
	//Orientation of x value
	float nowSeeOrientX = 0f;
	float pastSeeOrientX = 0f;
	float tempSeeOrientX = 0f;
	
	bool goDown, goUP;
	bool okDown, okUP;
	bool timeCount;
	
	void Start () 
	{
		// Stereo or mono rendering follows the shared GData setting.
		Cardboard.SDK.VRModeEnabled = GData.MonoOrStereo;
		
		
		//resetTarget,cardboardHead find.
		resetTarget = GameObject.Find("ResetTarget");
		cardboardHead = GameObject.FindWithTag("CardboardHead");
		
		firstStartResetTime = 0f;
		tempSeeOrientX = 0f;
		
		resetCount= 0;
		goCount= 0;
		
		goDown = false;
		goUP = false;
		
		okDown	= false;
		okUP = false;
		
		timeCount = false;
		
		nodTimeLimit = 1.2f;
		
		// Both readings start equal, so the first Update sees no movement.
		pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
		
	}

	void Update()
	{
	
		//Reset
		//if user touch or nod nod 2 count
		if(Input.touchCount == 1 || goCount ==2){
			Debug.Log("reset");
			goCount = 0;
			this.transform.rotation = resetTarget.transform.rotation;
		}
		
		//Reset for first Start
		if(resetCount < 10){
			this.transform.rotation = resetTarget.transform.rotation;
			firstStartResetTime = firstStartResetTime + Time.deltaTime;
			if(firstStartResetTime >= 0.05f){
				firstStartResetTime =0f;
				resetCount++;	
			}
		}
		
		//nod nod move start timeCount-> nodTimeLimit(end)
		if(timeCount == true){
			nodTime = nodTime+Time.deltaTime;
		}
		//if no nod nod,then reset all variables
		if(nodTime > nodTimeLimit){
			goCount = 0;
			goDown = false;
			goUP = false;
			okDown = false;
			okUP = false;
			nodTime = 0f;	
			timeCount = false;
		}
		//find Direction way for nod nod action
		nowSeeOrientX = cardboardHead.transform.eulerAngles.x; 
		
		// A frame-to-frame difference beyond ±300 degrees is handled as the angle wrapping past
		// 0/360, so a step such as 359 to 1 (difference -358) is sorted by the wrap clauses rather
		// than by sign.
		if((nowSeeOrientX - pastSeeOrientX > 0f && nowSeeOrientX - pastSeeOrientX < 300f) || (nowSeeOrientX - pastSeeOrientX < -300f) && okDown == false){
			goUP = false;
			
			if(goDown == true){
				if(nowSeeOrientX - pastSeeOrientX > 0f){
					// Only a positive difference is added, so a wrapped step changes direction
					// state without adding to the total. The first frame of a run only sets goDown
					// and its movement is dropped: steps of 4, 4, 4 degrees give a total of 8.
					tempSeeOrientX = tempSeeOrientX+(nowSeeOrientX - pastSeeOrientX);
				}
				
				// okDown marks the first half as done and starts the nodTime clock; if
				// nodTimeLimit passes first, all nod state is cleared.
				if(tempSeeOrientX > GData.NodeAngle){
					okDown = true;
					timeCount = true;
					tempSeeOrientX = 0;
				}
			}else{
				tempSeeOrientX = 0;
			}	
			goDown = true;
		}else if((nowSeeOrientX - pastSeeOrientX < 0f && nowSeeOrientX - pastSeeOrientX > -300f) || (nowSeeOrientX - pastSeeOrientX > 300f) && okUP == false){
			goDown = false;
			
			if(goUP == true){
				if(nowSeeOrientX - pastSeeOrientX < 0f){
					tempSeeOrientX = tempSeeOrientX+(pastSeeOrientX-nowSeeOrientX);
				}
				
				if(tempSeeOrientX > GData.NodeAngle){
					
					tempSeeOrientX = 0;
					// A nod counts only when this swing follows a completed okDown; the swing
					// alone sets okUP but adds nothing.
					if(okDown == true){
						goCount = goCount +1;
						okDown = false;	
					}
					
					okUP = true;
				}	
			
			}else{
				tempSeeOrientX = 0;
			}	
			goUP = true;
		}else{
			// Reached when the angle did not change or the wrap clauses were excluded, which
			// restarts both running totals.
			tempSeeOrientX = 0;
			goDown = false;
			goUP = false;
		}
		pastSeeOrientX = nowSeeOrientX;
	}
	
	//RECENTER EVENT
	void allReset(){
		this.transform.rotation = resetTarget.transform.rotation;
	}
}
