/*
 * Moves a highlight marker to the selected category row and applies the selection. CLFStart places
 * the marker at the "CLFCategoryChild" row for GData.CLMyFileCategoryNum.
 * categoryChildShaderRealMove moves it to a new row, sets the path label and resets page and list
 * position to 1. It then moves the file list marker to row 1 and asks the "CPU" object to load
 * that category's contents.
 */
using UnityEngine; 

public class CategoryChildShaderMyFile : MonoBehaviour
{
		/// <summary>
		/// Static, so the current marker row can be read without a reference to this component.
		/// </summary>
		public static int nowShaderNum;
		bool isShaderMove;
		int shaderFrom;
		int shaderTo;
		float moveTime = 0;

		GameObject CPU;
		GameObject fileListShader;
		Vector3 tempPosition;

		// Use this for initialization
		void Start ()
		{
				isShaderMove = false;
				moveTime = 0;

				CPU = GameObject.Find ("CPU");	
				fileListShader = GameObject.Find ("FileListShader");	
				

		}
	
	
		void CLFStart ()
		{
	
				shaderFrom = GData.CLMyFileCategoryNum;
				nowShaderNum = shaderFrom;
				tempPosition = transform.localPosition;
				tempPosition.y = GameObject.Find ("CLFCategoryChild" + shaderFrom).transform.localPosition.y;
				transform.localPosition = tempPosition;
		
		}
	
		// Update is called once per frame
		void Update ()
		{
	

				if (isShaderMove) {
						moveTime += Time.deltaTime;
			
			
				} else {
						moveTime = 0;
				}
	
		

		}
	
		
	
		void categoryChildShaderTempMove (int shaderTarget)
		{
			
		
		}
	
		void categoryChildShaderRealMove (int shaderTarget)
		{
				shaderTo = shaderTarget;
				// Reuses the x and z that CLFStart captured in tempPosition, so CLFStart must run
				// first or the marker lands at x 0, z 0.
				tempPosition.y = GameObject.Find ("CLFCategoryChild" + shaderTarget).transform.localPosition.y;
				transform.localPosition = tempPosition;
		
				nowShaderNum = shaderTo;
				shaderFrom = shaderTo;

				// Targets other than 1, 2 and 3 leave the path label unchanged.
				if (shaderTarget == 1) {
						GameObject.Find ("FilePath").GetComponent<TextMesh> ().text = "360 Video";

				} else if (shaderTarget == 2) {
						GameObject.Find ("FilePath").GetComponent<TextMesh> ().text = "Cinema";
				} else if (shaderTarget == 3) {
						GameObject.Find ("FilePath").GetComponent<TextMesh> ().text = "360 Photo";
				}

				// Category, page and list selection are written before the list marker move and
				// the reload request are sent.
				GData.CLMyFileCategoryNum = shaderTarget;
				GData.CLMyFileListPageNum = 1;
				GData.CLMyFileListShaderNum = 1;
	
				fileListShader.SendMessage ("FileListShaderRealMove", 1);
				CPU.SendMessage ("CallFileContents", shaderTarget);
	
		
		}
	
		void categoryChildShaderTempMoveBack ()
		{
	
				
		
		}



}
