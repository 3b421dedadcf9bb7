/*
 * Gaze-operated button that steps the file list back one page. While the cursor collider stays
 * inside its trigger, the button fades to full opacity and grows to 1.2 times its base scale.
 * After GData.CLButtonTimeLimit seconds of dwell it decrements GData.CLMyFileListPageNum and asks
 * the "CPU" object to reload contents for the current category. Leaving fades it to half opacity
 * at base scale and cancels the dwell.
 */
using UnityEngine; 

public class CLFileListLeft : MonoBehaviour
{
		int counter = 0;
		private int fadeInt = 0;
		float lookTime = 0;
		float animationTime = 0;
		bool isLookButton = false;
		float fadeInTime = 0.1f;
		float fadeOutTime = 0.15f;
		float scaleTimes = 1.2f;
		/// <summary>
		/// Scale captured in Start; both animations interpolate relative to it.
		/// </summary>
		Vector3 buttonScale;
		Renderer rend;
		Color tempColor;
		Color firstColor;
		Vector3 tempScale;	      	
		Vector3 firstScale;
		Vector3 tempPosition;
		
		GameObject CPU;
		GameObject cursorFront;

		// Use this for initialization
		void Start ()
		{
				buttonScale = transform.localScale;
				tempScale = buttonScale;
				rend = GetComponent<Renderer> (); 
				rend.enabled = true;     
				tempColor = rend.material.color;
				// Starts at alpha 0.3, below the 0.5 that an exit fade settles on.
				tempColor.a = 0.3f; 
				rend.material.color = tempColor;

				CPU = GameObject.Find ("CPU");
				cursorFront = GameObject.Find ("CursorFront");	
    

		}
	
		// Update is called once per frame
		void Update ()
		{
	
				//들어오는 효과, 나가는 있는 효과

				if (fadeInt == 1) {
						animationTime += Time.deltaTime;
						// Linear interpolation from the alpha captured on entry: starting from 0.3
						// the slope is 7 per second, so after 0.05 s alpha is 0.65.
						tempColor.a = ((1 - firstColor.a) / fadeInTime) * animationTime + firstColor.a;
						rend.material.color = tempColor; 
						tempScale.x = ((buttonScale.x * scaleTimes - firstScale.x) / fadeInTime) * animationTime + firstScale.x;
						tempScale.y = ((buttonScale.y * scaleTimes - firstScale.y) / fadeInTime) * animationTime + firstScale.y;
						transform.localScale = tempScale;    
						// Only alpha is snapped to its end value; scale keeps its last
						// interpolated value.
						if (animationTime >= fadeInTime) {  
								tempColor.a = 1; 
								rend.material.color = tempColor;    
								fadeInt = 0;          
						}
				} else if (fadeInt == -1) {
						animationTime += Time.deltaTime;
						tempColor.a = ((0.5f - firstColor.a) / fadeOutTime) * animationTime + firstColor.a;
						rend.material.color = tempColor;   
						tempScale.x = ((buttonScale.x - firstScale.x) / fadeOutTime) * animationTime + firstScale.x;
						tempScale.y = ((buttonScale.y - firstScale.y) / fadeOutTime) * animationTime + firstScale.y;
						transform.localScale = tempScale;     
						if (animationTime >= fadeOutTime) {
								tempColor.a = 0.5f; 
								rend.material.color = tempColor;
								fadeInt = 0;
						}
				}




				//시간체크
				if (isLookButton) {
						lookTime += Time.deltaTime;
						// Dwell fires once per entry because isLookButton is cleared, so the
						// cursor must leave and re-enter to page again.
						if (lookTime >= GData.CLButtonTimeLimit) {
								counter++;
								lookTime = 0;
								isLookButton = false;
								GData.CLMyFileListPageNum--;
								CPU.SendMessage("CallFileContents",GData.CLMyFileCategoryNum);
						}
				}

    

		}

		void OnTriggerEnter (Collider other)
		{
		
				if (other.gameObject.tag == "Cursor") {
						cursorFront.SendMessage ("LockOn", GData.CLButtonTimeLimit);

						fadeInt = 1;
						animationTime = 0; 
						isLookButton = true;
      
						// Start values come from the current state, so a fade that interrupts the
						// opposite fade continues from where that one stopped.
						firstColor = rend.material.color;
						firstScale = transform.localScale;
				}
     
		}

		void OnTriggerExit (Collider other)
		{
		
				if (other.gameObject.tag == "Cursor") {
						cursorFront.SendMessage ("LockOff");

						fadeInt = -1;
						lookTime = 0;
						animationTime = 0;
						isLookButton = false;
						firstColor = rend.material.color;
						firstScale = transform.localScale;
				}
		}

		void NoLeft(){
			
				tempPosition = transform.localPosition;
				// NoLeft sets local z to 10 and OkLeft sets it back to 0, leaving x and y
				// unchanged.
				tempPosition.z = 10;
				transform.localPosition = tempPosition;
			
				}

			void OkLeft(){
		
				tempPosition = transform.localPosition;
				tempPosition.z = 0;
				transform.localPosition = tempPosition;
			
		}


}
