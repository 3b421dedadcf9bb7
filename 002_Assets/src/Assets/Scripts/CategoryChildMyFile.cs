/*
 * Gaze button for the category numbered nowNum. When the cursor enters and this category is not
 * already selected, it locks the cursor for GData.CLButtonTimeLimit seconds and notifies the
 * "CLFCategoryChildShader" object. Completing the dwell sends categoryChildShaderRealMove with
 * nowNum, which switches the category.
 */
using UnityEngine; 

public class CategoryChildMyFile : MonoBehaviour
{
		float lookTime = 0;
		
		bool isLookButton = false;
		
		public int nowNum;

		GameObject cursorFront;
		GameObject categoryChildShader;

		// Use this for initialization
		void Start ()
		{

				lookTime = 0;
				
				isLookButton = false;

				cursorFront = GameObject.Find ("CursorFront");	
				categoryChildShader = GameObject.Find ("CLFCategoryChildShader");	
				
		}
	
		// Update is called once per frame
		void Update ()
		{
			

	
				if (isLookButton) {
						lookTime += Time.deltaTime;
						// The cursor lock is released here because, once the category becomes
						// nowNum, the check in OnTriggerExit skips its own LockOff.
						if (lookTime >= GData.CLButtonTimeLimit && GData.CLMyFileCategoryNum != nowNum) {
								cursorFront.SendMessage ("LockOff");
								lookTime = 0;
								isLookButton = false;
								categoryChildShader.SendMessage ("categoryChildShaderRealMove", nowNum);
                
						}
				}
			

		}
	




		void OnTriggerEnter (Collider other)
		{


				if (other.gameObject.tag == "Cursor" && GData.CLMyFileCategoryNum != nowNum) {
						
						cursorFront.SendMessage ("LockOn", GData.CLButtonTimeLimit);

						lookTime = 0;
						
						isLookButton = true;

						categoryChildShader.SendMessage ("categoryChildShaderTempMove", nowNum);
						
				}
     
		}
	
		void OnTriggerExit (Collider other)
		{

	
				// Same guard as on entry, so exit only undoes what entry started for a category
				// that is not selected.
				if (other.gameObject.tag == "Cursor" && GData.CLMyFileCategoryNum != nowNum) {

						categoryChildShader.SendMessage ("categoryChildShaderTempMoveBack");
						cursorFront.SendMessage ("LockOff");
						
						lookTime = 0;
						
						isLookButton = false;
						
				}



		}



}
