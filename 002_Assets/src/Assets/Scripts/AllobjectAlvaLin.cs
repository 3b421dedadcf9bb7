/*
 * Resets this object's rotation to match the "ResetTarget" object when the screen is touched once
 * or the head nods twice, and keeps it matched for about the first half second after start. Each
 * frame Update reads the head's pitch and sorts the change into increasing, decreasing or none. It
 * adds up the degrees moved in the current direction. A sweep of increasing pitch past
 * GData.NodeAngle, followed by a decreasing one, counts one nod in goCount. All nod progress is
 * cleared once 1.2 seconds have passed since the first completed increasing sweep.
 */
using UnityEngine;

/// <summary>
/// Responsible for UI two times nod
/// </summary>
public class AllobjectAlvaLin : MonoBehaviour
{
		float firstStartResetTime;

		float nodTime;
		float nowSeeOrientX;
		float pastSeeOrientX;
		/// <summary>
		/// Degrees accumulated in the current direction; cleared whenever the direction changes or
		/// a sweep completes.
		/// </summary>
		float tempSeeOrientX;
		/// <summary>
		/// Counts 0.05-second steps of the start-up snap; ten steps give about 0.5 seconds.
		/// </summary>
		int resetCount;
		/// <summary>
		/// Completed nods; reaching two triggers the rotation reset at the top of Update.
		/// </summary>
		int goCount;
		bool goDown;
		bool goUP;
		bool okDown;
		bool okUP;
		bool timeCount;
		float nodTimeLimit;
		GameObject resetTarget;

		GameObject cardboardHead;

		// Use this for initialization
		void Start ()
		{
				Cardboard.SDK.VRModeEnabled = GData.MonoOrStereo;

				resetTarget = GameObject.Find ("ResetTarget");
				cardboardHead = GameObject.FindWithTag ("CardboardHead");

				firstStartResetTime = 0;

				tempSeeOrientX = 0;
				resetCount = 0;
				goCount = 0;
				goDown = false;
				goUP = false;
				okDown = false;
				okUP = false;
				timeCount = false;
				nodTimeLimit = 1.2f;
				pastSeeOrientX = nowSeeOrientX = cardboardHead.transform.eulerAngles.x;


		}
	
		// Update is called once per frame
		void Update ()
		{
						
				// Runs before the nod logic, so a count of two reached last frame resets rotation
				// here and is zeroed again.
				if (Input.touchCount == 1 || goCount == 2) {
						goCount = 0;
						transform.rotation = resetTarget.transform.rotation;
				}

				if (resetCount < 10) {
						transform.rotation = resetTarget.transform.rotation;
						firstStartResetTime += Time.deltaTime;

						if (firstStartResetTime >= 0.05f) {
								firstStartResetTime = 0;
								resetCount++;
						}
				}


		



				// A second increasing sweep does not clear nodTime, so the 1.2-second window runs
				// from the first one and both nods must finish inside it.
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
		

				// The ±300 checks below handle pitch wrapping at 0/360: going from 358 to 2 gives
				// a delta of -356, which the first branch treats as increasing pitch.
				nowSeeOrientX = cardboardHead.transform.eulerAngles.x;
		
				//UI 일반적인 움직임.
				if (((nowSeeOrientX - pastSeeOrientX) > 0 && (nowSeeOrientX - pastSeeOrientX) < 300) || ((nowSeeOrientX - pastSeeOrientX) < -300 && okDown == false)) {
			

						goUP = false;

			
						if (goDown == true) {
				
								// Only a positive delta adds degrees; a wrapped delta passes the
								// branch test but is not accumulated.
								if ((nowSeeOrientX - pastSeeOrientX) > 0) {
										tempSeeOrientX += (nowSeeOrientX - pastSeeOrientX);
					
								}			

								if (tempSeeOrientX > GData.NodeAngle) {
									
										okDown = true;
										timeCount = true;
				
										tempSeeOrientX = 0;
				
								}
			
			
						} else {
				
				
								tempSeeOrientX = 0;
				
						}

						goDown = true;

				} else if (((nowSeeOrientX - pastSeeOrientX) < 0 && (nowSeeOrientX - pastSeeOrientX) > -300) || ((nowSeeOrientX - pastSeeOrientX) > 300 && okUP == false)) {
			
						goDown = false;
			
						if (goUP == true) {
				
								if ((nowSeeOrientX - pastSeeOrientX) < 0) {
										tempSeeOrientX += (pastSeeOrientX - nowSeeOrientX);
					
								}			
				
								if (tempSeeOrientX > GData.NodeAngle) {
				
										tempSeeOrientX = 0;

										// A decreasing sweep only counts as a nod when an
										// increasing sweep came before it; okDown is consumed, so
										// the next nod needs a fresh increasing sweep.
										if (okDown == true) {
												goCount++;
						
												okDown = false;
										}
				
										okUP = true;
				
								}
				
				
						} else {
				
								tempSeeOrientX = 0;
				
						}

						goUP = true;
			

			

				} else {
			
						// A frame with zero change discards any partial sweep.
						tempSeeOrientX = 0;
						goDown = false;
						goUP = false;
			
				}
		

		


	
				pastSeeOrientX = nowSeeOrientX;

		
		
	
		}
		/// <summary>
		/// Applies the same rotation snap that Update uses.
		/// </summary>
		void allReset(){

			
						transform.rotation = resetTarget.transform.rotation;
			
		}

}
