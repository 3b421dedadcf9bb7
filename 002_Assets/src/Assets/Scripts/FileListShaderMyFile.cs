/*
 * Moves a highlight marker to a row of the file list. CLFStart places it at "FileList" plus
 * GData.CLMyFileListShaderNum. FileListShaderRealMove jumps it to another row's y and records that
 * row in the static nowShaderNum.
 */
using UnityEngine; 

public class FileListShaderMyFile : MonoBehaviour
{
		public static int nowShaderNum;
		bool isShaderMove;
		int shaderFrom;
		int shaderTo;
		float moveTime = 0;

		Vector3 tempPosition;

		// Use this for initialization
		void Start ()
		{
				
				isShaderMove = false;
				moveTime = 0;
				
			
		}
	
		
		void CLFStart ()
		{
	
				shaderFrom = GData.CLMyFileListShaderNum;
				nowShaderNum = shaderFrom;
				tempPosition = transform.localPosition;
				tempPosition.y = GameObject.Find ("FileList" + shaderFrom).transform.localPosition.y;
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

		void FileListShaderTempMove (int shaderTarget)
		{

			
		}

		void FileListShaderRealMove (int shaderTarget)
		{
				shaderTo = shaderTarget;
				// Keeps the x and z that CLFStart captured, so CLFStart must run before the first
				// move.
				tempPosition.y = GameObject.Find ("FileList" + shaderTarget).transform.localPosition.y;
				transform.localPosition = tempPosition;
				
				nowShaderNum = shaderTo;
				shaderFrom = shaderTo;

	
		
		}

}
