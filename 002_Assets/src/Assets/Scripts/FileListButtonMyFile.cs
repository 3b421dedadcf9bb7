/*
 * Gaze button for one row of the file list, numbered from 1 by myListNum. It only reacts when
 * FileLoadAll.NowFileAvailable marks its row as available. Entry moves the list marker to this row
 * and starts a GData.MovieButtonTimeLimit dwell. Completing the dwell records the row and asks the
 * "CPU" object to open the file.
 */
using UnityEngine; 

public class FileListButtonMyFile : MonoBehaviour
{
		public int myListNum;
		float lookTime = 0;
		bool isEntor;
		bool isLookButton = false;

		GameObject CPU;
		GameObject cursorFront;

		GameObject fileListShader;

		// Use this for initialization
		void Start ()
		{
				lookTime = 0;

	

	
				isLookButton = false;
				isEntor = false;
				CPU = GameObject.Find ("CPU");	
				cursorFront = GameObject.Find ("CursorFront");	
				fileListShader = GameObject.Find ("FileListShader");	
				
				
		}
	
		// Update is called once per frame
		void Update ()
		{
	
	
				if (isLookButton) {
						lookTime += Time.deltaTime;
						// The message name is built from the category: category 2 sends
						// "GocinemaFile" with myListNum as argument, and any other category reuses
						// the previous whereAreYouFile.
						if (lookTime >= GData.MovieButtonTimeLimit) {
								lookTime = 0;
								isLookButton = false;
				
								GData.isNoAD = true;

								if (GData.CLMyFileCategoryNum == 1) {
										GData.whereAreYouFile = "360video";
								} else if (GData.CLMyFileCategoryNum == 2) {
										GData.whereAreYouFile = "cinema";
								} else if (GData.CLMyFileCategoryNum == 3) {
										GData.whereAreYouFile = "photo";
								}

								GData.CLMyFileListShaderNum = myListNum;
				
								CPU.SendMessage ("Go" + GData.whereAreYouFile + "File", myListNum);

						}
				}
	

		}
	

	
	
	
		void OnTriggerEnter (Collider other)
		{
				
		
				// myListNum is 1-based, so row 1 reads index 0.
				if (other.gameObject.tag == "Cursor" && FileLoadAll.NowFileAvailable [myListNum - 1]) {
						
						isEntor = true;
						

						fileListShader.SendMessage ("FileListShaderRealMove", myListNum);
			
						cursorFront.SendMessage ("LockOn", GData.MovieButtonTimeLimit);
						isLookButton = true;

		
				}
		}
	
		void OnTriggerExit (Collider other)
		{
				
		
				// isEntor makes sure only an exit paired with a handled entry releases the cursor
				// lock.
				if (other.gameObject.tag == "Cursor" && FileLoadAll.NowFileAvailable [myListNum - 1] && isEntor == true) {
						
						isEntor = false;
						
			
						cursorFront.SendMessage ("LockOff");

						lookTime = 0;
						isLookButton = false;
				}

		
		}
	

	

	
		
}
