/*
 * Drives a paged list of local videos, nine per page, and starts the scene that plays the chosen
 * one. Start caches scene objects and the nine text slots. CLFStart redraws the page held in
 * GData.CLMyFileListPageNum, enabling the arrows and filling the static NowFileAvailable.
 * Go360videoFile and GocinemaFile map a 1-based slot to an index into LocalData's arrays, store
 * URL and short name in GData, and load a scene. Only the cinema path keeps the AsyncOperation,
 * which Update turns into progress text and bar fill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Timers;

public class FileLoadAll : MonoBehaviour {

	private int i;//按钮指标
	private int allPage;//总页数
	private Vector3 cursorposition;
	private Vector3 tempposition;
	public static bool[] NowFileAvailable; //当前页面可用按钮，超过视频数不显示
	private GameObject cursor;
	private GameObject aimBundle;
	private GameObject nowPageNum; //当前页码
	private GameObject allPageNum; //总页数
	private GameObject clfileLeft;
	private GameObject clfileRight;
	private GameObject loadingFront;
	private GameObject logoRotation;
	private GameObject bundleRotation;
	private GameObject loadingPercent;
	private GameObject loadingVideoName;
	public static GameObject[ ] FileListTextObject; //大厅显示的视频文件名数组
	private AsyncOperation async = null;

	void Start(){
		NowFileAvailable = new bool[9]{
			false,false,false,false,false,false,false,false,false
		};
		cursor = GameObject.Find ("Cursor");
		aimBundle = GameObject.Find ("AimBundle");
		nowPageNum = GameObject.Find ("CLFNowPageNum");
		allPageNum = GameObject.Find ("CLFAllPageNum");
		clfileLeft = GameObject.Find ("FileListLeft");
		clfileRight = GameObject.Find ("FileListRight");
		loadingFront = GameObject.Find ("LoadingFront");
		logoRotation = GameObject.Find ("LogoRotation");
		bundleRotation = GameObject.Find ("BundleRotation");
		loadingPercent = GameObject.Find ("LoadingPercent");
		loadingVideoName = GameObject.Find ("LoadingVideoName");
		FileListTextObject = new GameObject[9]{
			GameObject.Find ("FileListText1"),GameObject.Find ("FileListText2"),
			GameObject.Find ("FileListText3"),GameObject.Find ("FileListText4"),
			GameObject.Find ("FileListText5"),GameObject.Find ("FileListText6"),
			GameObject.Find ("FileListText7"),GameObject.Find ("FileListText8"),
			GameObject.Find ("FileListText9"),
		};

	}

	private void CLFStart(){
		// Clearing async stops Update from reporting an earlier load.
		async = null;
		cursorposition = cursor.transform.localPosition;
		loadingPercent.GetComponent<TextMesh> ().text = string.Empty;
		loadingVideoName.GetComponent<TextMesh> ().text = string.Empty;
		CallFileContents (GData.CLMyFileCategoryNum);
	}


	//显示指定页面的文件
	private void CallFileContents(int categoryNum){
		// Files shown on earlier pages: page 2 gives 9, so slot 1 shows file index 9.
		int jumpNum = 9 * (GData.CLMyFileListPageNum - 1);
		// Ceiling of mp4Num/9: 20 files give 19/9+1 = 3 pages; zero files give -1/9+1 = 1, since
		// integer division truncates toward zero.
		allPage = (LocalData.mp4Num - 1) / 9 + 1;
			
		if (GData.CLMyFileListPageNum == 1) {
			clfileLeft.SendMessage ("NoLeft");
		} else {
			clfileLeft.SendMessage ("OkLeft");
		}
			
		// A next page exists when more than nine files remain from this page on: 20 files on page
		// 2 gives 20-9-9 = 2 > 0.
		if (LocalData.mp4Num - jumpNum - 9 > 0) {
			clfileRight.SendMessage ("OkRignt");
		} else {
			clfileRight.SendMessage ("NoRignt");
		}
			
		for (i = 1; i < 10; i++) {
			// With 20 files on page 3, 20-18 = 2, so only slots 1 and 2 are marked available.
			if (LocalData.mp4Num - jumpNum >= i) {
				NowFileAvailable [i - 1] = true;
			} else {
				NowFileAvailable [i - 1] = false;
			}
		}

		nowPageNum.GetComponent<TextMesh> ().text = GData.CLMyFileListPageNum.ToString ();
		allPageNum.GetComponent<TextMesh> ().text = " / " + allPage.ToString ();


		for (i = 0; i < 9; i++) {
			if (NowFileAvailable [i] == true) {
				FileListTextObject [i].GetComponent<TextMesh> ().text = LocalData.mp4FilesName [jumpNum + i];
			} else {
				FileListTextObject [i].GetComponent<TextMesh> ().text = " ";
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (async != null) {
			loadingFront.SendMessage ("loadingStart", async.progress);
			// progress runs from 0 to 1; the int cast truncates, so 0.456 shows as 45 %.
			float temp = async.progress * 100;
			loadingPercent.GetComponent<TextMesh> ().text = GData.MyLanguagePack [19] + " (" + (int)temp + " % )"; 
		}
	}



	private void Go360videoFile(int fileNum){
		int jumpNum = 9 * (GData.CLMyFileListPageNum - 1);
		// fileNum is 1-based, hence the -1: slot 3 on page 2 uses index 9+3-1 = 11.
		GData.VRVURL = "file://" + LocalData.mp4FilesPath [jumpNum + fileNum - 1];
		GData.VRVName = CutName ( LocalData.mp4FilesName [jumpNum + fileNum - 1] );
		cursorposition.y = 20f;
		cursor.transform.localPosition = cursorposition;
		GData.RayCastLong = 12.5f;
		Application.LoadLevelAsync ("VrVideoPlayer");

	}

	private IEnumerator GocinemaFile(int fileNum){
		int jumpNum = 9 * (GData.CLMyFileListPageNum - 1);
		GData.CinemaVURL = "file://" + LocalData.mp4FilesPath [jumpNum + fileNum - 1];
		GData.CinemaVName = CutName ( LocalData.mp4FilesName [jumpNum + fileNum - 1] );
		cursorposition.y = 20f;
		cursor.transform.localPosition = cursorposition;
		cursorposition.y = 20f;
		cursor.transform.localPosition = cursorposition;
		// Zero scale hides everything under AllObject while the loading indicator is shown.
		GameObject.Find ("AllObject").transform.localScale = new Vector3 (0, 0, 0);
		aimBundle.BroadcastMessage ("CusorHide");
		aimBundle.BroadcastMessage ("LoadingUnHide");
		loadingFront.SendMessage ("loadingStart", 0f);
		loadingPercent.GetComponent<TextMesh> ().text = GData.MyLanguagePack [19] + " (0 % )"; 
		loadingVideoName.GetComponent<TextMesh> ().text = GData.CinemaVName;
		GData.RayCastLong = 15.5f;
		// Keeping the operation in async lets Update report its progress every frame.
		async = Application.LoadLevelAsync ("Cinema");
		yield return async;
	
	}

	private string CutName(string NameString ){
		// Names over 13 characters become the first 13 plus two dots, so a 20-character name
		// becomes 15 characters.
		if ( NameString.Length > 13) {
			NameString = NameString.Substring (0,13) + "..";
		}
		return NameString;
	}

}
