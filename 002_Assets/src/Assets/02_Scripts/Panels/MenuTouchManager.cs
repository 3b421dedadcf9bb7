/*
 * Runs the home scene's slide-out menu. Start localizes the labels and picks the cursor from the
 * saved isGearVR flag. OnClickMenu toggles the menu open or closed: it swaps the help mask, the
 * current panel and the cursor collider, and animates the buttons through objectMovementCtrl and
 * fadeInOut. Each of the three buttons calls OnClickMenu, and in the second button's case
 * ResultOf2ndButton does so. The first switches the persisted camMode between 1 (monoCam) and 2
 * (the two lrCams), the second quits after a confirm alert, and the third hands over to
 * modeChange. Stored keys camMode, select_option and isGearVR carry state between scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using LitJson;

public class MenuTouchManager : MonoBehaviour {

	[HideInInspector]
	public GameObject cursor;
	public GameObject cursor_fibrum;
	public GameObject cursor_gearVR;

	public GameObject upperCursorOnOffButton;

	public bool cursorOn = true;


	public FadeInOut fadeInOut;
	bool screenOpened;
	/// <summary>
	/// menuOpened decides whether the next OnClickMenu call opens or closes the menu.
	/// </summary>
	bool menuOpened;


	/// <summary>
	/// Indexed in step with menuButtons: originalPosObj and arrivalPosObj each need at least
	/// menuButtons.Length entries, giving each button's closed and open position.
	/// </summary>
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



	public GameObject[] lrCams = new GameObject[2];
	public GameObject monoCam;

	/// <summary>
	/// Refreshed from the saved camMode on every OnClick1stButton. Both start false, so until a
	/// stored 1 or 2 has been read, neither mode branch runs.
	/// </summary>
	bool lrMode;
	bool monoMode;

	public GameObject screenButton;




	Color originalColor;
	Color hoveredColor = new Color(51.0f/255.0f, 170.0f/255.0f, 255.0f/255.0f); // = 33AAFF


	public ObjectMovementCtrl objectMovementCtrl;
	public AlertMessageCtrl alertMessageCtrl;
	public ModeChange modeChange;
	public CurrentPanelDistinguisher currentPanelDistinguisher;
	public AlertWindowManager alertWindowManager;

	public SoundCtrl soundCtrl;




	// Use this for initialization
	void Start () {
		LanguageSet();

		if(Load.LoadBool("isGearVR") == true){
			cursor = cursor_gearVR;
		}else{
			cursor = cursor_fibrum;
		}

	}
	
	public void OnClickMenu(){

		soundCtrl.ClickPlay();

		fadeInOut.UnassignGameObject();

		// Closing hands the panel back to previousPanel, re-enables the cursor collider, and
		// disables the buttons before they slide back to their originalPosObj positions.
		if(menuOpened == true){

			helpMask.SetActive(false);

			currentPanelDistinguisher.CurrentPanelIs(currentPanelDistinguisher.previousPanel);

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

			// Opening turns the cursor collider off while the menu is up, enables the buttons and
			// slides them toward arrivalPosObj while fading them in.
			helpMask.SetActive(true);

			currentPanelDistinguisher.CurrentPanelIs(menuTouchPanel);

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
	/// Snaps the buttons to their closed positions at once, with no fade or animation, and clears
	/// both flags so the next OnClickMenu opens the menu. helpMask, the mask alpha and the cursor
	/// collider stay as they are.
	/// </summary>
	public void MoveButtonsToDefaultPos(){
		screenOpened = false;
		menuOpened = false;

		for(int i=0; i<menuButtons.Length; i++){
			menuButtons[i].GetComponent<RectTransform>().localPosition = originalPosObj[i].GetComponent<RectTransform>().localPosition;
		}

	}





	public void OnClick1stButton(){
			
		// OnClickMenu toggles menuOpened, so a click from the open menu closes it before the mode
		// changes.
		OnClickMenu();

		// The saved value, not the fields, decides the starting mode. Any stored value other than
		// 1 or 2 leaves lrMode and monoMode as they were.
		switch(Load.LoadInt("camMode")){
		case 1:
			lrMode = false;
			monoMode = true;
			break;
		case 2:
			lrMode = true;
			monoMode = false;
			break;
		default:	
			Debug.Log("error at home");
			break;
		}

			


		// Example: a saved camMode of 2 sets lrMode, so this branch saves 1, turns both lrCams off
		// and monoCam on, and enables the magnet sensor when select_option is set. The next click
		// reads 1 and takes the other branch.
		if(lrMode == true){
			
			lrMode = false;
			monoMode = true;

			Save.SaveInt("camMode", 1);
			
			if(Load.LoadBool("select_option") == true){
				CardboardMagnetSensor.SetEnabled(true);  	// hmd vr로 변경
			}
			for(int i = 0; i < 2; i++){
				lrCams[i].SetActive(false);   		// 카메라 off
			}
			monoCam.SetActive(true);


		}else if(monoMode == true){
			
			lrMode = true;
			monoMode = false;
			
			Save.SaveInt("camMode", 2);
			
			if(Load.LoadBool("select_option") == true){
				CardboardMagnetSensor.SetEnabled(false);   	// 터치 vr로 변경
			}
			for(int i = 0; i < 2; i++){
				lrCams [i].SetActive(true);
			}
			monoCam.SetActive(false);

		}

		// The screen button is shown only in the single-camera mode.
		screenButton.SetActive (monoMode);


		ResultOf1stButton();

	}


	/// <summary>
	/// The label names the mode now in use, chosen by system language with English as the fallback.
	/// The matching help panel is shown and the other hidden; if neither flag is set, the label
	/// stays and both panels are hidden.
	/// </summary>
	public void ResultOf1stButton(){
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			if (lrMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "터치 VR\n모드";
			} else if (monoMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\n모드";
			}
		} else if (Application.systemLanguage.Equals(SystemLanguage.English)){
			if (lrMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\nMode";
			} else if (monoMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\nMode";
			}
		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)){
			if (lrMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\n模式";
			} else if (monoMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\n模式";
			}
		}else{
			if (lrMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\nMode";
			} else if (monoMode == true) {
				menuButtons[0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\nMode";
			}
		}


		help_1_touch.SetActive (lrMode);
		help_1_hmd.SetActive (monoMode);

	}









	public void OnClick2ndButton(){

		soundCtrl.ClickPlay();

		// Any language other than Korean or Chinese gets the English text.
		string msg_confirm = string.Empty;
		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {
			msg_confirm = "VR 월드를 종료하시겠습니까?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.English)){
			msg_confirm = "Are you sure to exit VR World?";
		} else if (Application.systemLanguage.Equals(SystemLanguage.Chinese)){
			msg_confirm = "你确定退出吗？";
		}else{
			msg_confirm = "Are you sure to exit VR World?";
		}
		alertWindowManager.ShowAlertWindow_screenOnly(msg_confirm);


		// The alert's confirm button runs ResultOf2ndButton. OnClickMenu is not called here, so
		// the menu is still open while the alert shows.
		alertWindowManager.ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.AddListener(ResultOf2ndButton);

		cursor.SetActive(false);

	}						


	public void ResultOf2ndButton(){
		// Closes the menu that OnClick2ndButton left open, then quits.
		OnClickMenu();
		Application.Quit();
	}	








	public void OnClick3rdButton(){
		OnClickMenu();
		Debug.Log ("cursor: " + cursor.activeSelf);
		modeChange.ChangeMode();
	}

	public void ResultOf3rdButton(){
	}









	void ColorObject(){
		// UncolorObject restores whatever this saved, so the two go in pairs; a second ColorObject
		// in a row would save the hover color as the original.
		originalColor = this.GetComponent<Image>().color;
		this.GetComponent<Image>().color = hoveredColor;
	}

	void UncolorObject(){
		this.GetComponent<Image>().color = originalColor;
	}





	public void LanguageSet(){
		
		// A camMode of 1 labels button 0 for HMD VR and 2 for Touch VR; any other value leaves
		// that label as authored. help_text needs four entries, in the order touch mode, HMD mode,
		// quit, app mode.
		int camMode = Load.LoadInt ("camMode");

		if (Application.systemLanguage.Equals(SystemLanguage.Korean)) {

			if (camMode.Equals (1)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\n모드";
			} else if (camMode.Equals(2)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "터치 VR\n모드";
			}

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "앱 종료";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "앱 모드";

			help_text [0].text = "터치스크린을 적극 활용하는\n터치 VR모드 변경";
			help_text [1].text = "VR기기에 장착하여 사용하기 위해\nHMD VR 모드 사용";
			help_text [2].text = "VR월드를 완전히 종료";
			help_text [3].text = "콘텐츠 목록을 전체화면으로 보는\n앱 모드로 변경";

		} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
			
			if (camMode.Equals (1)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\nMode";
			} else if (camMode.Equals(2)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\nMode";
			}

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Quit";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "App Mode";

			help_text [0].text = "Change to Touch VR Mode\nusing touch screen";
			help_text [1].text = "Change to HMD VR\nto play contents with VR device";
			help_text [2].text = "Quit VR World app";
			help_text [3].text = "Change to App Mode\nto see contents list with full screen.";



		} else if (Application.systemLanguage.Equals (SystemLanguage.Chinese)) {


			if (camMode.Equals (1)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\n模式";
			} else if (camMode.Equals(2)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\n模式";
			}

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "放弃";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "App 模式";

			help_text [0].text = "使用触摸屏更改为触摸VR模式";
			help_text [1].text = "更改为HMD VR使用VR设备播放内容";
			help_text [2].text = "退出VR World应用程序";
			help_text [3].text = "更改为App Mode，以全屏显示内容列表。";



		} else {

			if (camMode.Equals (1)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "HMD VR\nMode";
			} else if (camMode.Equals(2)) {
				menuButtons [0].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Touch VR\nMode";
			}

			menuButtons [1].transform.FindChild ("MenuText").GetComponent<Text> ().text = "Quit";

			menuButtons [2].transform.FindChild ("MenuText").GetComponent<Text> ().text = "App Mode";

			help_text [0].text = "Change to Touch VR Mode\nusing touch screen";
			help_text [1].text = "Change to HMD VR\nto play contents with VR device";
			help_text [2].text = "Quit VR World app";
			help_text [3].text = "Change to App Mode\nto see contents list with full screen.";


		}
	}
}
