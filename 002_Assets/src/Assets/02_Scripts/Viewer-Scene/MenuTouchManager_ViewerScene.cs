/*
 * Runs the slide-out menu in the viewer scenes. Start localizes the labels, and in Viewer-Scene or
 * cinema copies the stored camMode into the field and sets the help panels. OnClickMenu toggles
 * the buttons in and out the same way as the home menu. The first and second buttons close the
 * menu and raise a confirm alert: the first wires ResultOf1stButton (return to Home-Scene) and the
 * second wires ResultOf2ndButton (quit). The third flips camMode between 1 (oneCam) and 2
 * (twoCams), persists it, and in the viewer scenes updates the controller widgets and
 * vr_cameraManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuTouchManager_ViewerScene : MonoBehaviour {

	public FadeInOut fadeInOut;

	public GameObject cursor;


	bool screenOpened;
	bool menuOpened;


	public GameObject[] originalPosObj;
	public GameObject[] arrivalPosObj;
	public GameObject[] menuButtons;

	public GameObject originalPosObj_menuBundle;
	public GameObject arrivalPosObj_menuBundle;
	public GameObject menuBundleButton;



	public GameObject backgroundMask;
	public GameObject menuTouchPanel;

	public GameObject helpMask;

	public GameObject help_1_touch;
	public GameObject help_1_hmd;
	public Text[] help_text = new Text[4];


	/// <summary>
	/// Outside Viewer-Scene and cinema this inspector value is used as is; OnClick3rdButton flips
	/// it between 1 and 2.
	/// </summary>
	public int camMode = 2; 				// lr mode == 2, mono mode == 1
	public GameObject[] twoCams = new GameObject[2];
	public GameObject oneCam;



	public ObjectMovementCtrl objectMovementCtrl;
	public AlertWindowManager alertWindowManager;

	public SoundCtrl soundCtrl;

	public VR_CameraManager vr_cameraManager;

	public GameObject TouchScreen;
	public GameObject Controller;
	public GameObject ButtonA;

	public bool cursorOn = true;

	// Use this for initialization
	void Start () {

		LanguageSet();

		// Only Viewer-Scene and cinema copy the stored mode. The same value is saved back, and the
		// magnet sensor follows it when select_option is set. A stored value other than 1 or 2
		// keeps the inspector value.
		string currentScene = SceneManager.GetActiveScene ().name;

		if (currentScene.Equals ("Viewer-Scene") || currentScene.Equals ("cinema")) {
			switch (Load.LoadInt ("camMode")) {
				case 1:
					camMode = 1;
				Save.SaveInt ("camMode", 1);
				if(Load.LoadBool("select_option") == true){
					CardboardMagnetSensor.SetEnabled (true);
				}
					break;
				case 2:
					camMode = 2;
					Save.SaveInt ("camMode", 2);
				if(Load.LoadBool("select_option") == true){
					CardboardMagnetSensor.SetEnabled (false);
				}
					break;
				default:
					Debug.Log ("error at " + currentScene);
					break;
			}
		}



		// Cameras are not switched here; only the help panels follow camMode, and any value other
		// than 1 or 2 leaves both as authored.
		if(camMode.Equals(1)){
			
			help_1_touch.SetActive (false);
			help_1_hmd.SetActive (true);
			
			
		}else  if(camMode.Equals(2)){

			help_1_touch.SetActive (true);
			help_1_hmd.SetActive (false);
			
		}


	}









	/// <summary>
	/// Same toggle as the home menu but without a current-panel change: menuOpened picks the
	/// branch, the cursor collider is off while open, and the buttons are disabled while sliding
	/// back.
	/// </summary>
	public void OnClickMenu(){

		soundCtrl.ClickPlay();

		fadeInOut.UnassignGameObject ();

		if(menuOpened == true){

			helpMask.SetActive(false);

			cursor.GetComponent<CapsuleCollider>().enabled = true;
			menuOpened = false;

			Vector3[] menuBundleStartPos;
			menuBundleStartPos = new Vector3[menuButtons.Length];
			for(int i = 0; i < menuButtons.Length; i++){
				menuBundleStartPos[i] = originalPosObj[i].GetComponent<RectTransform>().localPosition;
				menuButtons[i].GetComponent<Button>().enabled = false;
			}

			backgroundMask.GetComponent<CanvasGroup>().alpha = 0.0f;
			fadeInOut.FadeOut(menuButtons, 0.001f);
			objectMovementCtrl.Move2dObject(menuButtons, menuBundleStartPos);


		}else{

			helpMask.SetActive(true);

			cursor.GetComponent<CapsuleCollider>().enabled = false;
			menuOpened = true;

			Vector3[] menuBundleEndPos;
			menuBundleEndPos = new Vector3[menuButtons.Length];
			for(int i = 0; i < menuButtons.Length; i++){
				menuBundleEndPos[i] = arrivalPosObj[i].GetComponent<RectTransform>().localPosition;
				menuButtons[i].GetComponent<Button>().enabled = true;
			}

			backgroundMask.GetComponent<CanvasGroup>().alpha = 1.0f;
			fadeInOut.FadeIn(menuButtons, 0.001f);
			objectMovementCtrl.Move2dObject(menuButtons, menuBundleEndPos);

		}



	}
	/// <summary>
	/// Snaps the buttons to their closed positions with no animation and clears both flags, so the
	/// next OnClickMenu opens the menu.
	/// </summary>
	public void MoveButtonsToDefaultPos(){
		screenOpened = false;
		menuOpened = false;

		for(int i=0; i<menuButtons.Length; i++){
			menuButtons[i].GetComponent<RectTransform>().localPosition = originalPosObj[i].GetComponent<RectTransform>().localPosition;
		}

	}
	public void OnClick1stButton(){

		// The menu closes before the alert appears; confirming then runs ResultOf1stButton.
		OnClickMenu();

		string msg_confirm = string.Empty;
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			msg_confirm = "홈으로 돌아가시겠습니까?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.English)){
			msg_confirm = "Are you sure\nto go back to home?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)){
			msg_confirm = "你确定要回家吗？";
		}else{
			msg_confirm = "Are you sure\nto go back to home?";
		}
		alertWindowManager.ShowAlertWindow_screenOnly(msg_confirm);

		alertWindowManager.ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.AddListener(ResultOf1stButton);
	}						


	public void ResultOf1stButton(){
		// keepVRMode is stored before the scene change to Home-Scene is requested.
		Save.SaveBool ("keepVRMode", true);
		AutoFade.LoadLevel ("Home-Scene", 0.3f, 0.5f, Color.black);
	}

	public void OnClick2ndButton(){

		OnClickMenu();

		string msg_confirm = string.Empty;
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			msg_confirm = "VR월드를 종료하시겠습니까?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.English)){
			msg_confirm = "Are you sure to exit VR World?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)){
			msg_confirm = "你确定退出吗？";
		}else{
			msg_confirm = "Are you sure to exit VR World?";
		}
		alertWindowManager.ShowAlertWindow_screenOnly(msg_confirm);

		alertWindowManager.ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.AddListener(ResultOf2ndButton);

		// The cursor is hidden only after the alert is up.
		cursor.SetActive(false);

	}						


	public void ResultOf2ndButton(){
		Application.Quit ();
	}	

	public void OnClick3rdButton(){
		OnClickMenu();

		// The field, not storage, decides the current mode. Example: from 1 it saves 2, sets
		// keepVRMode true and isAppMode false, turns both twoCams on and oneCam off. From 2 it
		// saves 1 and swaps the cameras back without touching those two flags. Any other value
		// changes nothing.
		switch (camMode) {
		case 1:
			Save.SaveInt ("camMode", 2);
			if (Load.LoadBool ("select_option") == true) {
				CardboardMagnetSensor.SetEnabled (false);  	// 터치 vr로 변경
			}
			Save.SaveBool ("keepVRMode", true);
			Save.SaveBool ("isAppMode", false);
			camMode = 2;						

			twoCams [0].SetActive (true); 		// 카메라 on
			twoCams [1].SetActive (true); 		// 카메라 on

			oneCam.SetActive (false); 			// 카메라 off
			break;
		case 2:
			Save.SaveInt ("camMode", 1);
			if (Load.LoadBool ("select_option") == true) {
				CardboardMagnetSensor.SetEnabled (true);  	// hmd vr로 변경
			}
			camMode = 1;

			oneCam.SetActive (true);  			// 카메라 on
			twoCams [0].SetActive (false); 		// 카메라 off
			twoCams [1].SetActive (false); 		// 카메라 off
			break;
		default:	
			break;
		}




		// Only in these two scenes: Controller and ButtonA show in mode 1 only, vr_cameraManager
		// receives the new mode, and the help panel for that mode is shown.
		if(SceneManager.GetActiveScene().name.Equals("Viewer-Scene") || SceneManager.GetActiveScene().name.Equals("cinema")){

			Controller.SetActive (camMode.Equals(1));
			ButtonA.SetActive (camMode.Equals(1));
			vr_cameraManager.ShakeMyHeadEnabled (camMode);

			if (camMode.Equals (1)) {
				help_1_touch.SetActive (false);
				help_1_hmd.SetActive (true);
			} else if (camMode.Equals (2)) {
				help_1_touch.SetActive (true);
				help_1_hmd.SetActive (false);
			} 
		}


	}

	public void ResultOf3rdButton(){
	}






	/// <summary>
	/// Labels are fixed per language, with English for any other language. help_text order is back
	/// home, quit, touch mode, HMD mode.
	/// </summary>
	void LanguageSet(){
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {

			menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "돌아가기";

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "앱 종료";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "모드변경";

			help_text [0].text = "홈으로 돌아가서\n다른 콘텐츠를 플레이";
			help_text [1].text = "VR월드를 완전히 종료";
			help_text [2].text = "터치스크린을 적극 활용하는\n터치 VR모드 변경";
			help_text [3].text = "VR기기에 장착하여 사용하기 위해\nHMD VR 모드 사용";

		} else if (Application.systemLanguage.Equals(SystemLanguage.English)){
			menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Back";

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Quit";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Mode";

			help_text [0].text = "Back to home\nto play another contents";
			help_text [1].text = "Quit VR World";
			help_text [2].text = "Change to Touch VR Mode\nusing touch screen";
			help_text [3].text = "Change to HMD VR\nto play contents with VR device";

		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)){
			

			menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "背部";

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "放弃";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "模式";

			help_text [0].text = "使用触摸屏更改为触摸VR模式";
			help_text [1].text = "退出VR World应用程序";
			help_text [2].text = "使用触摸屏更改为触摸VR模式";
			help_text [3].text = "更改为HMD VR使用VR设备播放内容";

		}else{
			
			menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Back";

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Quit";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Mode";

			help_text [0].text = "Back to home\nto play another contents";
			help_text [1].text = "Quit VR World";
			help_text [2].text = "Change to Touch VR Mode\nusing touch screen";
			help_text [3].text = "Change to HMD VR\nto play contents with VR device";

		}
	}
}
