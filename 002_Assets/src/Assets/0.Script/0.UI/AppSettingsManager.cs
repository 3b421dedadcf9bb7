/*
 * Drives the app-settings screen: it restores persisted preferences into the UI, writes user
 * changes back through Save, and moves between the main, settings and app-info panels. Start reads
 * each stored key through Load and sets the two sliders, the paired button colours, the magnet
 * sensor and the selection flags. The click handlers then keep those flags and colours in step
 * while they save the new value. Every panel switch disables the leaving panel's box colliders at
 * once and re-enables the arriving panel's colliders one second later in a coroutine. Sign-out
 * clears stored keys and OneSignal tags, then reloads the start scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using System;
using System.Collections.Generic;

/// <summary>
/// Most references are assigned in the inspector, as are the handlers below. Each two-choice
/// setting (push on/off, VR/normal, eye/touch, wifi/data) keeps a pair of bools. A handler returns
/// early when its own flag is already set, so colours and most saves change only on a real switch.
/// </summary>
public class AppSettingsManager: MonoBehaviour {
	public FadeInOut				fadeInOut;
	public GameObject				mainPanel;
	public GameObject				settingsPanel;
	public GameObject 				alertWindowPanel;
	public GameObject 				appSettingsPanel;
	public GameObject 				appSettingsText;
	public GameObject 				appSettingsText_originalPos;
	public Text						vrCameraPos_Text;
	public Text 					vrCameraPos_sliderSubText_0;
	public Text 					vrCameraPos_sliderSubText_1;
	public Text 					vrCameraPos_sliderSubText_2;
	public Text 					pushAlert_Text;
	public Text 					onText;
	public Text 					offText;
	public Text 					cursorTime_Text;
	public Text 					cursorTime_sliderSubText_0;
	public Text 					cursorTime_sliderSubText_1;
	public Text 					cursorTime_sliderSubText_2;
	public Text 					cursorTime_sliderSubText_3;
	public Text 					cursorTime_sliderSubText_4;
	public Text 					keepVRMode_Text;
	public Text			 			vrText;
	public Text 					normalText;
	public Text 					logOut_ButtonText;
	public Text 					appInfo_ButtonText;
	public Text 					clickOption_Text;
	public Text 					eyeText;
	public Text 					touchText;
	public Text 					network_Text;
	public Text 					wifiText;
	public Text 					dataText;
	public GameObject				vrCameraPosSlider;				// VR Camera Pos Slider
	public ModeChange				modeChange;
	public GameObject 				vrCamera;
	public GameObject 				vrCamera_fibrum;
	public GameObject 				vrCamera_gearVR;
	public GameObject 				homeCanvas;
	/// <summary>
	/// Holds the home canvas local position. It is read in Start and refreshed again in the VR
	/// camera slider handler before use.
	/// </summary>
	public Vector3 					canvasPos;
	public GameObject 				onButton;
	public GameObject 				offButton;
	/// <summary>
	/// Starts true so that, when no push choice was stored, the On button counts as already
	/// selected and a first On click does not send a tag.
	/// </summary>
	private bool 					onButtonSelected = true;
	private bool 					offButtonSelected = false;
	/// <summary>
	/// A scratch value. It holds the clicked button's colour just before the swap, and that colour
	/// is then given to the other button of the pair.
	/// </summary>
	private Color 					originalPushAlertButtonColor;
	public GameObject 				cursorTimeSlider;
	private bool 					vrButtonClicked = false;
	private bool 					normalButtonClicked = false;
	public GameObject 				vrButton;
	public GameObject				normalButton;
	private Color 					originalKeepVRModeButtonColor;
	private bool 					touchButtonClicked = false;
	private bool 					eyeButtonClicked = false;
	private Color 					originalClickOptionButtonColor;
	public GameObject				eyeButton;
	public GameObject 				touchButton;
	private bool 					wifiButtonClicked = false;
	private bool 					dataButtonClicked = false;
	private Color 					originalNetworkButtonColor;
	public GameObject 				wifiButton;
	public GameObject 				dataButton;
	
	public AlertMessageCtrl				alertMessageCtrl;
	public GameObject					appInfoPanel;
	public ObjectMovementCtrl			objectMovementCtrl;
	public VR_HomeManager				vr_homeManager;
	public CurrentPanelDistinguisher 	currentPanelDistinguisher;
	public SoundCtrl 					soundCtrl;
	public AlertWindowManager			alertWindowManager;
	public VRCursorManager				vrCursorManager;
	public GameObject					objects;

	void Start() {
		// Labels are localised first, before any stored values are applied.
		LanguageSet ();
		canvasPos = homeCanvas.gameObject.GetComponent<RectTransform> ().localPosition;

		// The saved isGearVR flag decides which of the two camera objects the vrCamera field
		// refers to.
		if (Load.LoadBool ("isGearVR")) {
			vrCamera = vrCamera_gearVR;
		} else {
			vrCamera = vrCamera_fibrum;
		}

		// The stored slider index (0, 1 or 2) is restored before the Slider component is enabled.
		vrCameraPosSlider.GetComponent<Slider>().value = Load.LoadInt("VRCameraPos");			// VR Camera Pos Slider 값을 이미 저장되있던 VRCameraPos 값으로 세팅해줌
		vrCameraPosSlider.GetComponent<Slider> ().enabled = true;								// 레이캐스트 실행됨

		// cursorTime is stored as seconds 1 to 5, while the slider runs 0 to 4, so one is
		// subtracted: a stored 3 puts the slider at index 2.
		cursorTimeSlider.GetComponent<Slider>().value = Load.LoadInt("cursorTime") - 1;			// Cursor Time Slider 값 조정하기
		cursorTimeSlider.GetComponent<Slider> ().enabled = true;

		// pushOn uses 1 for on and -1 for off. A 0 is treated as unset: it is saved as 1, the
		// button colours are left untouched, and onButtonSelected keeps its default of true.
		if (Load.LoadInt("pushOn").Equals (0)) {
			Save.SaveInt("pushOn", 1);
		} else if (Load.LoadInt("pushOn").Equals (1)) {
			// The colour (0.2, 0.667, 1, 1) is used throughout for the chosen button. The same
			// black at alpha 0.039 is used for the other button.
			onButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
			offButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
		} else if (Load.LoadInt("pushOn").Equals (-1)) {
			onButtonSelected = false;
			offButtonSelected = true;
			onButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
			offButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
		}

		// A true saveVRMode marks VR as chosen, and false marks Normal. The flags must match the
		// colours so that the handlers' early return works.
		if (Load.LoadBool ("saveVRMode")) {													// VR Mode Keep Or Not Save 값으로 버튼의 VR/NORMAL 색깔 결정
			normalButtonClicked = false;
			vrButtonClicked = true;
			vrButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
			normalButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
		} else {
			normalButtonClicked = true;
			vrButtonClicked = false;
			vrButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
			normalButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
		}

		// A true select_option means touch. Touch also enables the Cardboard magnet sensor, and
		// eye disables it, matching the eye and touch handlers below.
		if (Load.LoadBool ("select_option")) {												// Eye or Touch 설정값 버튼에 적용
			eyeButtonClicked = false;
			touchButtonClicked = true;
			eyeButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
			touchButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
			CardboardMagnetSensor.SetEnabled(true);
		} else {
			eyeButtonClicked = true;
			touchButtonClicked = false;
			eyeButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
			touchButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
			CardboardMagnetSensor.SetEnabled(false);
		}

		// Network Use
		if (Load.LoadString("network_option").Equals(string.Empty) || Load.LoadString("network_option").Equals(null)) {				// 네트워크 설정이 되어있지 않으면
			// With no stored network option, wifi is saved and flagged as selected. Only the flags
			// are set in this branch, so both buttons keep their editor colours.
			Save.SaveString("network_option", "wifi");																						// wifi 강제 세팅
			Debug.Log("network_option: " + Load.LoadString("network_option"));
			dataButtonClicked = false;
			wifiButtonClicked = true;
		} else if (Load.LoadString("network_option").Equals("data")) {
			// A stored "data" selects the data button. Any value other than empty, "data" or
			// "wifi" leaves both flags false.
			dataButtonClicked = true;
			wifiButtonClicked = false;
			dataButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
			wifiButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
		}else if (Load.LoadString("network_option").Equals("wifi")) {
			dataButtonClicked = false;
			wifiButtonClicked = true;
			dataButton.GetComponent<Image>().color = new Color(0, 0, 0, 0.03921569f);
			wifiButton.GetComponent<Image>().color = new Color(0.2f, 0.6666667f, 1, 1);
		}
	}
	
	/// <summary> App Settings/Close Button </summary>
	public void OnClickCloseButton() {			// 인스펙터 창에서 OnClick 이벤트 할당
		// The order matters: colliders on the settings panel go off first. The main panel is shown
		// at full alpha, the settings panel fades out, the title text is restored and the current
		// panel is recorded. The main panel's colliders come back after the one-second coroutine.
		soundCtrl.ClickPlay ();
		
		DisableBoxCollider2D (appSettingsPanel);
		mainPanel.SetActive (true);
		mainPanel.GetComponent <CanvasGroup> ().alpha = 1;
		fadeInOut.FadeOut (appSettingsPanel, 0.001f);
		MoveText2OriginalPos ();
		currentPanelDistinguisher.CurrentPanelIs (mainPanel);
		StartCoroutine (EnableBoxCollider2D (mainPanel));
	}
	
	/// <summary> App Settings/Back Button </summary>
	public void OnClickBackButton() {			// 인스펙터 창에서 OnClick 이벤트 할당
		// Same sequence as the close button, except it cross-dissolves to the settings panel and
		// records that panel. The main panel is still activated and set to alpha 1.
		soundCtrl.ClickPlay ();
		
		DisableBoxCollider2D (appSettingsPanel);
		mainPanel.SetActive (true);
		mainPanel.GetComponent<CanvasGroup> ().alpha = 1;
		fadeInOut.CrossDissolve (appSettingsPanel, settingsPanel, 0.001f);
		MoveText2OriginalPos ();
		currentPanelDistinguisher.CurrentPanelIs (settingsPanel);
		StartCoroutine (EnableBoxCollider2D (settingsPanel));
	}
	
	/// <summary> VR Camera Pos Slider 3칸 </summary>
	public void OnDragVRCameraPosSlider() {				// 인스펙터 창에서 OnValueChanged(Single) 이벤트 할당
		// The slider value is cast to an int, so 1.7 becomes 1. Indices 0, 1 and 2 map to a VR
		// arrival z of 12, 15 and 18, and the index is saved. Index 1, for example, gives (0, 0,
		// 15) and saves 1. Any other value changes nothing.
		soundCtrl.ClickPlay ();

		canvasPos = homeCanvas.gameObject.GetComponent<RectTransform> ().localPosition;
		int num = (int)vrCameraPosSlider.GetComponent<Slider>().value;
		float x = canvasPos.x;
		float y = canvasPos.y;
		float z = canvasPos.z;

		switch (num) {
		case 0:
			modeChange.arrivalPos_toVR = new Vector3 (0, 0, 12);
			Save.SaveInt ("VRCameraPos", 0);
			break;
		case 1:
			modeChange.arrivalPos_toVR = new Vector3 (0, 0, 15);
			Save.SaveInt ("VRCameraPos", 1);
			break;
		case 2:
			modeChange.arrivalPos_toVR = new Vector3 (0, 0, 18);
			Save.SaveInt ("VRCameraPos", 2);
			break;
		default:
			break;
		}

		// The canvas is moved at once only while modeChange reports the "VR" state. Otherwise the
		// new arrival position is simply stored on modeChange.
		if (modeChange.curState.Equals ("VR")) {
			objectMovementCtrl.Move3dObject(homeCanvas, modeChange.arrivalPos_toVR);
		} 
	}

	/// <summary>
	/// Setting Slider.value invokes the inspector-assigned OnValueChanged handler when the value
	/// differs, so this also re-saves VRCameraPos and can move the canvas.
	/// </summary>
	public void SetSliderValue(int value) {				// 배너 애니메이션 이후 다시 애니메이션 재생할 시 카메라 슬라이더 value 무조건 초기화 되는 버그 막기
		vrCameraPosSlider.GetComponent<Slider> ().value = value;
	}


	/// <summary> Push Alert On Button </summary>
	public void OnClickOnButton() {								// 인스펙터 창에서 OnClick 이벤트 할당
		// pushOn is saved as 1 on every click, even when On is already selected. The OneSignal tag
		// and the colour swap happen only when switching from Off.
		soundCtrl.ClickPlay ();
		Save.SaveInt("pushOn", 1);
		
		offButtonSelected = false;
		if (onButtonSelected) {
			return;
		} else {
			// The On button's current (unselected) colour is captured before it becomes the
			// pressed colour. That captured colour is then given to the Off button, so the two
			// swap looks.
			originalPushAlertButtonColor = onButton.GetComponent<Image> ().color;
			OneSignal.SendTag("pushoption", "true");
			
			onButtonSelected = true;
			onButton.GetComponent<Image> ().color = onButton.GetComponent<Button> ().colors.pressedColor;
			offButton.GetComponent<Image> ().color = originalPushAlertButtonColor;
		}
	}
	
	/// <summary> Push Alert Off Button </summary>
	public void OnClickOffButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// Mirror of the On handler: it saves -1, clears the On flag, and on a real switch sends
		// the "false" tag and swaps the colours.
		soundCtrl.ClickPlay ();
		Save.SaveInt("pushOn", -1);
		
		onButtonSelected = false;
		if (offButtonSelected) {
			return;
		} else {
			originalPushAlertButtonColor = offButton.GetComponent<Image> ().color;
			OneSignal.SendTag("pushoption", "false");
			
			offButtonSelected = true;
			offButton.GetComponent<Image> ().color = offButton.GetComponent<Button> ().colors.pressedColor;
			onButton.GetComponent<Image> ().color = originalPushAlertButtonColor;
		}
	}

	/// <summary> Cursor Time Slider 5칸 </summary>
	public void OnDragCursorTimeSlider() {							// 인스펙터 창에서 OnValueChanged(Single) 이벤트 할당
		// Index n is saved as n + 1 seconds. The cursor manager's limit is then read back from
		// storage, so index 2 saves 3 and sets animationTimeLimit to 3. Values outside 0 to 4 save
		// nothing.
		soundCtrl.ClickPlay ();
		int num = (int)cursorTimeSlider.GetComponent<Slider>().value;
		
		switch (num) {
		case 0:
			Save.SaveInt("cursorTime", 1);
			vrCursorManager.animationTimeLimit = Load.LoadInt ("cursorTime");
			break;
		case 1:
			Save.SaveInt("cursorTime", 2);
			vrCursorManager.animationTimeLimit = Load.LoadInt ("cursorTime");
			break;
		case 2:
			Save.SaveInt("cursorTime", 3);
			vrCursorManager.animationTimeLimit = Load.LoadInt ("cursorTime");
			break;
		case 3:
			Save.SaveInt("cursorTime", 4);
			vrCursorManager.animationTimeLimit = Load.LoadInt ("cursorTime");
			break;
		case 4:
			Save.SaveInt("cursorTime", 5);
			vrCursorManager.animationTimeLimit = Load.LoadInt ("cursorTime");
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Like SetSliderValue, a changed value fires OnDragCursorTimeSlider, which saves the matching
	/// seconds.
	/// </summary>
	public void SetCursorTimeSliderValue(int value) {				// 배너 애니메이션 이후 다시 애니메이션 재생할 시 Cursor Time 슬라이더 value 무조건 초기화 되는 버그 막기
		cursorTimeSlider.GetComponent<Slider> ().value = value;
	}

	/// <summary> Keep VR Mode VR 버튼 </summary>
	public void OnClickVRButton() {								// 인스펙터 창에서 OnClick 이벤트 할당
		// On GearVR, only a localised alert is shown and no keep-mode setting changes. Languages
		// other than Korean, English and Simplified Chinese get the English text.
		soundCtrl.ClickPlay ();
		if (Load.LoadBool ("isGearVR")) {
			string str = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				str = "기어VR에서는 지원하지 않습니다.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				str = "Unavailable on GearVR";
			} else if (Application.systemLanguage.Equals (SystemLanguage.ChineseSimplified)) {
				str = "GearVR上不可用";
			} else {
				str = "Unavailable on GearVR";
			}
			alertMessageCtrl.ShowAlertMessage (str, 3, 0.01f); 
		} else {
			// saveVRMode is written on every click. keepVRMode is written only when the selection
			// actually switches from Normal, inside the else branch.
			Save.SaveBool ("saveVRMode", true);								// Keep Mode가 비활성화 되더라도 VR모드로 시작하기 위해 VR버튼 누를 시 무조건 true값 저장 (저장용!)
			normalButtonClicked = false;
			
			if (vrButtonClicked) {
				return;
			} else {
				originalKeepVRModeButtonColor = vrButton.GetComponent<Image> ().color;
				Save.SaveBool("keepVRMode", true);
				
				vrButtonClicked = true;
				vrButton.GetComponent<Image> ().color = vrButton.GetComponent<Button> ().colors.pressedColor;
				normalButton.GetComponent<Image> ().color = originalKeepVRModeButtonColor;
			}
		}
	}
	
	/// <summary> Keep VR Mode NORMAL 버튼 </summary>
	public void OnClickNormalButton() {						// 인스펙터 창에서 OnClick 이벤트 할당
		// Mirror of the VR button. It writes false to saveVRMode on every click, and to keepVRMode
		// only on a real switch.
		soundCtrl.ClickPlay ();
		if (Load.LoadBool ("isGearVR")) {
			string str = string.Empty;
			if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
				str = "기어VR에서는 지원하지 않습니다.";
			} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
				str = "Unavailable on GearVR";
			} else if (Application.systemLanguage.Equals (SystemLanguage.ChineseSimplified)) {
				str = "GearVR上不可用";
			} else {
				str = "Unavailable on GearVR";
			}
			alertMessageCtrl.ShowAlertMessage (str, 3, 0.01f); 
		} else {
			Save.SaveBool ("saveVRMode", false);								// Keep Mode가 비활성화 되더라도 NORMAL모드로 시작하기 위해 NORMAL버튼 누를 시 무조건 false값 저장 (저장용!)
			vrButtonClicked = false;
			
			if (normalButtonClicked) {
				return;
			} else {
				originalKeepVRModeButtonColor = normalButton.GetComponent<Image> ().color;
				Save.SaveBool("keepVRMode", false);
				
				normalButtonClicked = true;
				normalButton.GetComponent<Image> ().color = normalButton.GetComponent<Button> ().colors.pressedColor;
				vrButton.GetComponent<Image> ().color = originalKeepVRModeButtonColor;
			}
		}
	}

	/// <summary> Eye Or Touch EYE 버튼 </summary>
	public void OnClickEyeButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// Choosing eye saves select_option as false and turns the magnet sensor off. This is the
		// same pairing Start applies when it reads the stored value.
		soundCtrl.ClickPlay ();
		touchButtonClicked = false;
		
		if (eyeButtonClicked) {
			return;
		} else {
			originalClickOptionButtonColor = eyeButton.GetComponent<Image> ().color;
			Save.SaveBool("select_option", false);
			
			eyeButtonClicked = true;
			eyeButton.GetComponent<Image> ().color = eyeButton.GetComponent<Button> ().colors.pressedColor;
			touchButton.GetComponent<Image> ().color = originalClickOptionButtonColor;
			CardboardMagnetSensor.SetEnabled (false);
		}
	}
	
	/// <summary> Eye Or Touch TOUCH 버튼 </summary>
	public void OnClickTouchButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// Choosing touch saves select_option as true and turns the magnet sensor on.
		soundCtrl.ClickPlay ();
		eyeButtonClicked = false;
		
		if (touchButtonClicked) {
			return;
		} else {
			originalClickOptionButtonColor = touchButton.GetComponent<Image> ().color;
			Save.SaveBool("select_option", true);
			
			touchButtonClicked = true;
			touchButton.GetComponent<Image> ().color = touchButton.GetComponent<Button> ().colors.pressedColor;
			eyeButton.GetComponent<Image> ().color = originalClickOptionButtonColor;
			CardboardMagnetSensor.SetEnabled (true);
		}
	}

	/// <summary> Network Use WIFI 버튼 </summary>
	public void OnClickWifiButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// The "wifi" string saved here is one of the two values Start recognises for
		// network_option.
		soundCtrl.ClickPlay ();
		dataButtonClicked = false;
		
		if (wifiButtonClicked) {
			return;
		} else {
			originalNetworkButtonColor = wifiButton.GetComponent<Image> ().color;
			Save.SaveString("network_option", "wifi");
			
			wifiButtonClicked = true;
			wifiButton.GetComponent<Image> ().color = wifiButton.GetComponent<Button> ().colors.pressedColor;
			dataButton.GetComponent<Image> ().color = originalNetworkButtonColor;
		}
	}
	
	/// <summary> Network Use DATA 버튼 </summary>
	public void OnClickDataButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// Saves "data" on a real switch, the other value Start checks for network_option.
		soundCtrl.ClickPlay ();
		wifiButtonClicked = false;
		
		if (dataButtonClicked) {
			return;
		} else {
			originalNetworkButtonColor = dataButton.GetComponent<Image> ().color;
			Save.SaveString("network_option", "data");
			
			dataButtonClicked = true;
			dataButton.GetComponent<Image> ().color = dataButton.GetComponent<Button> ().colors.pressedColor;
			wifiButton.GetComponent<Image> ().color = originalNetworkButtonColor;
		}
	}

	/// <summary> App Settings/Log Out 버튼 </summary>
	public void OnClickLogOutButton() {							// 인스펙터 창에서 OnClick 이벤트 할당
		// This only asks for confirmation. The actual sign-out runs in LogOut, which is attached
		// as a listener to the Button on the parent of the alert window's confirm text. The
		// settings colliders go off now, and the alert window's colliders come back after one
		// second.
		soundCtrl.ClickPlay ();
		DisableBoxCollider2D (appSettingsPanel);
		
		string str = string.Empty;
		if (Application.systemLanguage.Equals (SystemLanguage.Korean)) {
			str = "로그아웃 시 저장된 정보가 삭제됩니다.\n계속하시겠습니까?";
		} else if (Application.systemLanguage.Equals (SystemLanguage.English)) {
			// The size tag is Unity rich text, which enlarges the text for the longer English and
			// Chinese messages.
			str = "<size=34>Every local data will be removed\n" +
				"after signing out.\n" +
				"Do you want to continue?</size>";
		} else if (Application.systemLanguage.Equals (SystemLanguage.ChineseSimplified)) {
			str = "<size=34>退出后，每个本地数据将被删除。\n" + 
				"你想继续吗?</size>";
		} else {
			str = "<size=34>Every local data will be removed\n" +
				"after signing out.\n" +
				"Do you want to continue?</size>";
		}
		alertWindowManager.ShowAlertWindow (str);
		alertWindowManager.ButtonText_confirm.transform.parent.GetComponent<Button> ().onClick.AddListener (LogOut);
		
		StartCoroutine (EnableBoxCollider2D (alertWindowPanel));
	}
	
	/// <summary>
	/// Runs when the confirm button is clicked. It deletes every listed stored key, removes the
	/// listed OneSignal tags, resets the pushoption tag to "true", and destroys the object named
	/// SoundRoot. It then loads Start-Scene through AutoFade with a black fade.
	/// </summary>
	void LogOut() {
		string[] keys = {"member_id", "keepVRMode", "email", "name", "phone", "birth", "gender", "job", "contents_id", "password",
			"VRCameraPos", "camMode", "no_ad", "pushOn", "cursorTime", "saveVRMode", "select_option",
			"network_connected", "today", "lowBattery", "networkState_wifi", "movieurl", "movie3d", "contents_title", "network_option", "recentAccess", "isAppMode"};
		
		SaveDeleteKeys(keys);									// PlayerPref Save 리스트에 있는 Key값을 가진 Save값들 모두 삭제	
		
		List<string> tagKeys = new List<string> ();				// OneSignal Tags 리스트에 있는 Key값을 가진 Tag값들 모두 삭제
		tagKeys.Add ("member_id");
		tagKeys.Add ("email");
		tagKeys.Add ("phone");
		tagKeys.Add ("birth");
		tagKeys.Add ("gender");
		OneSignal.DeleteTags (tagKeys);
		// pushOn is among the deleted keys, and Start treats a missing value as on. Sending "true"
		// keeps the remote tag in line with that default.
		OneSignal.SendTag("pushoption", "true");
		
		Destroy (GameObject.Find ("SoundRoot"));
		AutoFade.LoadLevel("Start-Scene", 0.3f, 0.3f, Color.black);
	}

	/// <summary>
	/// Calls Save.Delete once per key, in array order. An empty array deletes nothing.
	/// </summary>
	void SaveDeleteKeys(string[] _keys) {					// Log Out 하려는데 전체 삭제를 위해 Keys 리스트 순회하기...
		for (int num=0; num<_keys.Length; num++) {
			Save.Delete(_keys [num]);
		}
	}

	/// <summary> App Settings/App Info 버튼 </summary>
	public void OnClickAppInfoButton() {					// 인스펙터 창에서 OnClick 이벤트 할당
		// The info panel fades in while the settings panel stays active underneath, with its
		// colliders disabled until the info panel's colliders are re-enabled a second later.
		soundCtrl.ClickPlay ();
		DisableBoxCollider2D (appSettingsPanel);
		
		fadeInOut.FadeIn (appInfoPanel, 0.001f);
		currentPanelDistinguisher.CurrentPanelIs (appInfoPanel);
		StartCoroutine (EnableBoxCollider2D (appInfoPanel));
	}

	/// <summary>
	/// Copies the local position of the anchor object onto the title text, so leaving the settings
	/// screen puts the title back where it started.
	/// </summary>
	void MoveText2OriginalPos() {							// App Settings 이후 페이지에선 다른 텍스트있으므로 위치옮기기
		appSettingsText.GetComponent <RectTransform>().localPosition = appSettingsText_originalPos.GetComponent <RectTransform>().localPosition;
	}

	/// <summary>
	/// Collects the BoxCollider components in the panel's active hierarchy and switches each one
	/// off. For the edge colliders named Collider_L, _R, _T and _B, it also zeroes both hit
	/// counters on the ColliderItem of their parent.
	/// </summary>
	void DisableBoxCollider2D(GameObject _panel) {													// DisableBoxCollider2D 하는 이유
		BoxCollider[] bcs_disable = _panel.GetComponentsInChildren <BoxCollider>();				// 문제점 : 스와이프 후 페이지를 지나가는 중(EnableItem이 활성화된 시점) 전에 버튼을 클릭할 시
		for(int num=0; num<bcs_disable.Length; num++) {												// 원본 ColliderItem등이 비활성 돼있지 않으면 그 시점에 버튼이 클릭돼서 엉뚱한 곳을 눌러버린다.
			string bcsNameStr_disable = bcs_disable[num].name;										// 그래서, 버튼클릭이 일어나기 전에 미리 모든 BoxCollider2D를 비활성 시켜야 한다.
			bcs_disable[num].enabled = false;
			
			if(bcsNameStr_disable.Equals("Collider_L") || bcsNameStr_disable.Equals("Collider_R") || bcsNameStr_disable.Equals("Collider_T") || bcsNameStr_disable.Equals("Collider_B")) {
				bcs_disable[num].gameObject.transform.parent.gameObject.GetComponent<ColliderItem> ().collidedNum_H = 0;
				bcs_disable[num].gameObject.transform.parent.gameObject.GetComponent<ColliderItem> ().collidedNum_V = 0;
			}
		}
	}
	
	/// <summary>
	/// Runs one second after a panel switch. A first pass enables the colliders named
	/// EnableCollider_V and EnableCollider_H, stopping after the second match. A second pass resets
	/// the edge counters and decides every other collider from its ColliderItem, if it has one.
	/// </summary>
	IEnumerator EnableBoxCollider2D(GameObject _panel) {										// BoxCollider2D 활성화는 EnableCollider_V와 EnableCollider_H가 활성화 된 시점에서 동시 처리.
		yield return new WaitForSeconds (1);
		
		BoxCollider[] bcs_enable = _panel.GetComponentsInChildren <BoxCollider>();				// 예를 들어, 원본 Collider_L이 비활성화 된 후 1초 이내에 다시 최신/관련기사 페이지를 스와이프 하려면
		int enableColliderNum = 0;																// EnableCollider_H가 비활성화 되어있다. 그렇기에 원본 Collider_L만 켜져있는 상황에서 스와이프를 하려고 해서
		for(int num=0; num<bcs_enable.Length; num++) {											// 에러가 발생하게 된다. 1초 이내에 다시 스와이프 하려는 상황을 막기 위한 코드.
			string bcsNameStr_enable = bcs_enable[num].name;										// 또, 고정된 스와이프 중심 축에 EnableCollider_V, EnableCollider_H 가 있는데 둘다 비활성화되면
			if(bcsNameStr_enable.Equals("EnableCollider_V") || bcsNameStr_enable.Equals("EnableCollider_H")) {		// 스와이프 할 경우, 원본Collider가 비활성된 채로 애니메이션이 완료 되므로 무조건 활성화 시켜준다.
				bcs_enable[num].enabled = true;
				enableColliderNum += 1;
				if(enableColliderNum.Equals(2)) {
					break;
				}
			}
		}
		
		// An edge collider is disabled here, but the checks below still run for it in the same
		// iteration. If it has no ColliderItem of its own, it falls to the final else and ends
		// enabled.
		for(int num=0; num<bcs_enable.Length; num++) {
			string bcsNameStr_enable = bcs_enable[num].name;
			if(bcsNameStr_enable.Equals("Collider_L") || bcsNameStr_enable.Equals("Collider_R") || bcsNameStr_enable.Equals("Collider_T") || bcsNameStr_enable.Equals("Collider_B")) {
				bcs_enable[num].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;		// ##### 원본 Collider#에서 다른 Collider가 검출됐었는데, 검출된 Collider는 모두
				bcs_enable[num].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;		// 파괴되었기에 초기화(0)를 해준다. 그렇지 않으면 초기값 > 0 때문에 아래의 else if문 조건을 충족시켜서
				bcs_enable[num].enabled = false;														// 원본 Collider 안에 사물이 있을 경우를 제외하곤, 모두 다시 원본 Collider에 대한 BoxCollider를 비활성 시켜 버리는 문제가 발생한다.
			}																						// 이를 초기화로 방지.
			
			// A collider with a ColliderItem stays enabled only when both counters equal 2. For
			// example, H=2 with V=1 makes the first test true and disables it, while H=2 with V=2
			// skips it and reaches the else-if. A collider without a ColliderItem is always
			// enabled.
			if(bcs_enable[num].GetComponent<ColliderItem>() != null) {			
				if(!(bcs_enable[num].GetComponent<ColliderItem>().collidedNum_H.Equals(2)) ||
				   !(bcs_enable[num].GetComponent<ColliderItem>().collidedNum_V.Equals(2))) {
					bcs_enable[num].enabled = false;
				} else if(bcs_enable[num].GetComponent<ColliderItem>().collidedNum_H.Equals(2) ||
				     	  bcs_enable[num].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) {
					bcs_enable[num].enabled = true;
				}
			} else {
				bcs_enable[num].enabled =true;
			}
		}
	}

	/// <summary>
	/// Fills every label from Application.systemLanguage. Korean, English and Simplified Chinese
	/// have their own strings, and any other language uses the same strings as English.
	/// </summary>
	void LanguageSet() {
		switch (Application.systemLanguage) {
		case SystemLanguage.Korean:
			appSettingsText.GetComponent <Text>().text = "앱 설정";
			vrCameraPos_Text.text = "VR 화면";
			vrCameraPos_sliderSubText_0.text = "가까이";
			vrCameraPos_sliderSubText_1.text = "보통";
			vrCameraPos_sliderSubText_2.text = "멀리";
			pushAlert_Text.text = "푸시 알림";
			onText.text = "켜기";
			offText.text = "끄기";
			cursorTime_Text.text = "커서 시간";
			cursorTime_sliderSubText_0.text = "1초";
			cursorTime_sliderSubText_1.text = "2초";
			cursorTime_sliderSubText_2.text = "3초";
			cursorTime_sliderSubText_3.text = "4초";
			cursorTime_sliderSubText_4.text = "5초";
			keepVRMode_Text.text = "VR 모드 유지";
			vrText.text = "VR";
			normalText.text = "일반";
			logOut_ButtonText.text = "로그아웃";
			appInfo_ButtonText.text = "앱 정보";
			clickOption_Text.text = "선택 방식";
			eyeText.text = "시선";
			touchText.text = "클릭";
			network_Text.text = "네트워크 사용";
			wifiText.text = "WIFI";
			dataText.text = "데이터";
			break;

		case SystemLanguage.English:
			appSettingsText.GetComponent <Text>().text = "APP SETTINGS";
			vrCameraPos_Text.text = "VR Screen Distance";
			vrCameraPos_sliderSubText_0.text = "Closer";
			vrCameraPos_sliderSubText_1.text = "Normal";
			vrCameraPos_sliderSubText_2.text = "Farther";
			pushAlert_Text.text = "Push Notification";
			onText.text = "On";
			offText.text = "Off";
			cursorTime_Text.text = "Cursor Duration";
			cursorTime_sliderSubText_0.text = "1s";
			cursorTime_sliderSubText_1.text = "2s";
			cursorTime_sliderSubText_2.text = "3s";
			cursorTime_sliderSubText_3.text = "4s";
			cursorTime_sliderSubText_4.text = "5s";
			keepVRMode_Text.text = "Stay in VR Mode";
			vrText.text = "VR";
			normalText.text = "Normal";
			logOut_ButtonText.text = "Sign out";
			appInfo_ButtonText.text = "App Info";
			clickOption_Text.text = "Select Option";
			eyeText.text = "Sight";
			touchText.text = "Click";
			network_Text.text = "Network Use";
			wifiText.text = "WIFI";
			dataText.text = "Data";
			break;

		case SystemLanguage.ChineseSimplified:
			appSettingsText.GetComponent <Text>().text = "APP设置";
			vrCameraPos_Text.text = "VR屏幕距离";
			vrCameraPos_sliderSubText_0.text = "言归正传";
			vrCameraPos_sliderSubText_1.text = "正常";
			vrCameraPos_sliderSubText_2.text = "更远";
			pushAlert_Text.text = "推送通知";
			onText.text = "上";
			offText.text = "离";
			cursorTime_Text.text = "光标持续时间";
			cursorTime_sliderSubText_0.text = "1秒";
			cursorTime_sliderSubText_1.text = "2秒";
			cursorTime_sliderSubText_2.text = "3秒";
			cursorTime_sliderSubText_3.text = "4秒";
			cursorTime_sliderSubText_4.text = "5秒";
			keepVRMode_Text.text = "留在VR模式";
			vrText.text = "VR";
			normalText.text = "正常";
			logOut_ButtonText.text = "登出";
			appInfo_ButtonText.text = "应用信息";
			clickOption_Text.text = "选择选项";
			eyeText.text = "视力";
			touchText.text = "点击";
			network_Text.text = "网络使用";
			wifiText.text = "WIFI";
			dataText.text = "数据";
			break;

		default:
			appSettingsText.GetComponent <Text>().text = "APP SETTINGS";
			vrCameraPos_Text.text = "VR Screen Distance";
			vrCameraPos_sliderSubText_0.text = "Closer";
			vrCameraPos_sliderSubText_1.text = "Normal";
			vrCameraPos_sliderSubText_2.text = "Farther";
			pushAlert_Text.text = "Push Notification";
			onText.text = "On";
			offText.text = "Off";
			cursorTime_Text.text = "Cursor Duration";
			cursorTime_sliderSubText_0.text = "1s";
			cursorTime_sliderSubText_1.text = "2s";
			cursorTime_sliderSubText_2.text = "3s";
			cursorTime_sliderSubText_3.text = "4s";
			cursorTime_sliderSubText_4.text = "5s";
			keepVRMode_Text.text = "Stay in VR Mode";
			vrText.text = "VR";
			normalText.text = "Normal";
			logOut_ButtonText.text = "Sign out";
			appInfo_ButtonText.text = "App Info";
			clickOption_Text.text = "Select Option";
			eyeText.text = "Sight";
			touchText.text = "Click";
			network_Text.text = "Network Use";
			wifiText.text = "WIFI";
			dataText.text = "Data";
			break;
		}
	}
}
