/*
 * Runs the intro scene. On first launch it asks, in the system language, whether to watch an intro
 * video; on later launches, or if the user declines, it goes straight to "Start-Scene". Accepting
 * registers an end-of-video listener on the AVPro MediaPlayer and starts a chain of help panels,
 * each driven by InvokeRepeating and cross-faded through CanvasGroup alpha. The second help step
 * starts the video. While the video plays, repeating callbacks poll the player time in
 * milliseconds to fade credit captions, show subtitle lines once per time window and count down
 * before revealing the skip button. The isGearVR flag is saved first and read back to choose the
 * canvas layout and the alert window variant.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using RenderHeads.Media.AVProVideo;

/// <summary>
/// Two sets of UI references exist: private fields used by all the runtime callbacks, and public
/// "_normal" fields set in the inspector that SetCanvasToShowSubTitle copies into the private ones
/// when isGearVR is false.
/// </summary>
public class IntroManager : MonoBehaviour
{
    //카메라
    private GameObject vrCamera;
    
    //캔버스
    public GameObject mainCanvas;
    
    //VR월드
    public GameObject vrSphere;
    
    //프레임 변수
    private int lastFrameMS;
    /// <summary>
    /// Start and end times in milliseconds of the nine credit windows, filled by SetFrames;
    /// headFrame[i] pairs with tailFrame[i] and matches branch i of CreditUpdate.
    /// </summary>
    private int[] headFrame;
    private int[] tailFrame;
    
    //영상 밑 자막 관련 프리팹
    //가상현실
    private GameObject subTitlePanel;
    /// <summary>
    /// Backing image whose RectTransform is resized by SetImageRectSizeInvRpt to fit the subTitle
    /// text; SubTitleUpdate deactivates it after the last line.
    /// </summary>
    private GameObject subTitleImg; //가상현실
    /// <summary>
    /// Credit caption whose CanvasGroup alpha is driven by FadeInUpdate, FadeOutUpdate and the
    /// middle stage of CreditUpdate.
    /// </summary>
    private Text creditTitle; //가상현실
    private Text subTitle; //가상현실
    // 일반
    public GameObject subTitlePanel_normal;
    /// <summary>
    /// Inspector references for the screen-only layout; they take effect only through the copy in
    /// SetCanvasToShowSubTitle.
    /// </summary>
    public GameObject subTitleImg_normal;
    public Text creditTitle_normal;
    public Text subTitle_normal;

    //스킵버튼, 인트로 진행시간 표시 버튼
    //가상현실
    private GameObject button_skip;
    /// <summary>
    /// The skip label and the countdown label both need a CanvasGroup, because CrossDissolveUpdate
    /// fades one out while fading the other in.
    /// </summary>
    private GameObject buttonText_skip;
    private GameObject buttonText_time;
    //일반
    public GameObject button_skip_normal;
    /// <summary>
    /// The skip label also needs a Text component, since LanguageSet writes the localized label
    /// through GetComponent&lt;Text&gt;().
    /// </summary>
    public GameObject buttonText_skip_normal;
    public GameObject buttonText_time_normal;

    //알림창 매니저
    public AlertWindowManager alertWindowManager;

    //카메라 구분지
    public CameraDistinguisher cameraDistinguisher;
	/// <summary>
	/// Plays the help message sound at each help step and stops the help background music once the
	/// video starts.
	/// </summary>
	public SoundCtrl soundCtrl;
    
    //비디오 재생
    public MediaPlayer AVPROMediaPlayer;
    
    //프레임별 처리되었는지 변수
    private bool[] passedHeadFrame;
    /// <summary>
    /// One flag per credit window and stage, so each stage's text and fade start only once, even
    /// though CreditUpdate polls every 0.1 s for as long as the time stays inside that stage's
    /// range.
    /// </summary>
    private bool[] passedMiddleFrame;
    private bool[] passedTailFrame;
    
    //도움말 시작
    [Header("Help Meessages")]
    private int[] touchVRModeNum = new int[4]; //도움말 재생시간
    /// <summary>
    /// Help panels shown in the order 0, 2, 3; each needs a CanvasGroup, since the steps fade them
    /// by alpha.
    /// </summary>
    public GameObject[] touchVRModeImgs = new GameObject[4];
    /// <summary>
    /// Seven help labels, indexes 0 to 6, all written by LanguageSet; fewer than seven elements
    /// would throw there.
    /// </summary>
    public Text[] touchVRModeTexts = new Text[7];
    
    //자막 프레임 관련 설정
    private bool[] onceHeadShowed = new bool[12];
    private bool[] onceTailShowed = new bool[12];
    /// <summary>
    /// Subtitle window bounds in milliseconds, filled by SetSubTitleFrames and read by
    /// SubTitleUpdate.
    /// </summary>
    private int[] headFrame_st = new int[12];
    private int[] tailFrame_st = new int[12];
    /// <summary>
    /// Countdown value shown on the time label; TimeUpdate displays it and then decrements it, and
    /// resets it to 30 when the countdown ends.
    /// </summary>
    private int sec = 30;

    /// <summary>
    /// The order of steps matters here. The flag must be saved before any Load.LoadBool("isGearVR")
    /// call. SetCanvasToShowSubTitle must run before LanguageSet, because LanguageSet writes to
    /// buttonText_skip, which that method assigns.
    /// </summary>
    private void Start()
    {
		//기어VR여부 세이브
		if(cameraDistinguisher.isGearVR) {
			Save.SaveBool("isGearVR", true);
		} else {
			Save.SaveBool("isGearVR", false);
		}
		Save.SaveString("version", Application.version);

        //카메라 할당
        vrCamera = cameraDistinguisher.SetVRCamera();

        // With isGearVR set, the overlay canvas becomes a world-space object. It is scaled to 0.01
        // so a 100-unit UI element spans one world unit, and it is placed 7 units along z so the
        // UI sits in front of the VR camera.
        if(Load.LoadBool("isGearVR"))
        {
            //캔버스를 월드스페이스로 변환
            mainCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
        
            //캔버스의 오브젝트 크기변경(월드스페이스로 바꾼뒤에 사이즈가 커져서 축소해줌)
            mainCanvas.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        
            //캔버스에 오브젝트 위치변경
            mainCanvas.transform.position = new Vector3(0.0f, 0.0f, 7.0f);
        }

        //프레임별 로딩
        SetFrames();
        
        //자막 프레임 로딩
        SetSubTitleFrames();
        
        //가상현실
        SetCanvasToShowSubTitle();

        //언어 설정
        LanguageSet();

        // A stored 0 shows the prompt and immediately stores 1, so the prompt appears at most once
        // whatever the user answers. A stored 1 goes straight to the start scene, and any other
        // value leaves the scene idle.
        if(Load.LoadInt("first_run") == 0)
        {
            // Saved before the user answers, so quitting during the prompt still counts as having
            // seen it.
            Save.SaveInt("first_run", 1);

            // Message, confirm label and cancel label for the alert, chosen below by system
            // language.
            string str = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;

            // Korean and Chinese get their own text; English and every other language share the
            // same English strings.
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "서비스 소개가 포함된 VR 콘텐츠를\n체험해보시겠습니까?\n(WIFI 환경이 아니면 끊길 수 있습니다.)";
                str1 = "예, 보겠습니다.";
                str2 = "아니오, 넘어갈래요.";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "Do you want to experience VR contents\nincluding service introduction?\n(WIFI recommended.)";
                str1 = "Yes, I want.";
                str2 = "No, I don't.";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "你想要看我们公司服务的VR内容？\n(如果不是WIFI环境, 使用的不太好)";
                str1 = "是的，我想。";
                str2 = "不，我不";
            }
            else
            {
                str = "Do you want to experience VR contents\nincluding service introduction?\n(WIFI recommended.)";
                str1 = "Yes, I want.";
                str2 = "No, I don't.";
            }

            //일반버젼과 구별
			if(Load.LoadBool("isGearVR"))
            {
                // The isGearVR variant uses the world-space alert and its buttons, while the else
                // branch uses the screen-only "_so" counterparts. In both, the Button sits on the
                // parent of the label object.
                alertWindowManager.ShowAlertWindow(str);
                alertWindowManager.ButtonText_confirm.GetComponent<Text>().text = str1;
                alertWindowManager.ButtonText_cancel.GetComponent<Text>().text = str2;

                // AddListener appends rather than replaces, so confirm starts ReadySetIntro and
                // cancel leaves the scene through SkipIntro, alongside any listeners already on
                // these buttons.
                alertWindowManager.ButtonText_confirm.transform.parent.GetComponent<Button>().onClick.AddListener(ReadySetIntro);
                alertWindowManager.ButtonText_cancel.transform.parent.GetComponent<Button>().onClick.AddListener(SkipIntro);
			}
			else
			{
                // Screen-only alert for non-isGearVR devices, wired the same way as the branch
                // above.
                alertWindowManager.ShowAlertWindow_screenOnly(str);
                alertWindowManager.ButtonText_confirm_so.GetComponent<Text>().text = str1;
                alertWindowManager.ButtonText_cancel_so.GetComponent<Text>().text = str2;

                alertWindowManager.ButtonText_confirm_so.transform.parent.GetComponent<Button>().onClick.AddListener(ReadySetIntro);
                alertWindowManager.ButtonText_cancel_so.transform.parent.GetComponent<Button>().onClick.AddListener(SkipIntro);
			}
		}
        else if(Load.LoadInt("first_run") == 1)
        {
            // Returning launches skip the intro entirely; SoundRoot is destroyed before the fade
            // so its audio does not carry into the next scene.
            Destroy(GameObject.Find("SoundRoot"));
            AutoFade.LoadLevel("Start-Scene", 0.3f, 0.5f, Color.black);
        }
    }
    
    /// <summary>
    /// First help step, repeated every 0.01 s from HelpMessageStart. For 700 calls (nominally 7 s)
    /// it only counts; after that each call moves panel 0 down and panel 2 up by 0.08. Starting
    /// from 1.0, twelve steps leave panel 0 at 0.04, so the thirteenth step is the one that passes
    /// the 0.01 check.
    /// </summary>
    private void TouchVRModeUpdate_0()
    {
		touchVRModeNum[0]++;
		
		if(touchVRModeNum[0] >= 700) {
			touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha -= 0.08f;

			touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha += 0.08f;

			// The hand-off needs both conditions, so panel 2 must also reach 0.99; from 0 that
			// takes the same thirteen steps.
			if(touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha <= 0.01f && touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha >= 0.99f) {
				// Stopped before the next step starts, so two help steps never run on the same
				// panels at once.
				CancelInvoke("TouchVRModeUpdate_0");
				
				// Snapped to exactly 0 because the stepwise fade leaves a small remainder.
				touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 0.0f;
				touchVRModeImgs[0].SetActive(false);
                touchVRModeImgs[2].SetActive(true);
				
				// Starts the second help step at the same 0.01 s rate.
				InvokeRepeating("TouchVRModeUpdate_2", 0.0f, 0.01f);
				
				soundCtrl.HelpMessagePlay();
			}
		}
    }
    
    /// <summary>
    /// Second help step. It waits its own 700 calls, then cross-fades panel 2 out and panel 3 in
    /// with the same 0.08 step. On completion it starts the video and its polling callbacks.
    /// </summary>
    private void TouchVRModeUpdate_2()
    {
		touchVRModeNum[2]++;
		
		if(touchVRModeNum[2] >= 700) {
			touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha -= 0.08f;
			
			touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha += 0.08f;

			if(touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha <= 0.01f && touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha >= 0.99f) {
				CancelInvoke("TouchVRModeUpdate_2");

				// PlayIntro runs before the panels are switched, so the video, credits, subtitles
				// and countdown all start while the final help panel fades in.
				PlayIntro();

				touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha = 0.0f;
		        touchVRModeImgs[2].SetActive(false);
				touchVRModeImgs[3].SetActive(true);

                InvokeRepeating("TouchVRModeUpdate_3", 0.0f, 0.01f);
				
				soundCtrl.HelpMessagePlay();
				// Help background music is stopped once the video has started.
				soundCtrl.HelpBGMStop();
			}
		}
    }
    
    /// <summary>
    /// Final help step. It waits 400 calls (nominally 4 s), then fades only panel 3 out, because no
    /// panel follows it.
    /// </summary>
    private void TouchVRModeUpdate_3()
    {
		touchVRModeNum[3]++;
		
		if(touchVRModeNum[3] >= 400) {
			touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha -= 0.08f;

			if(touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha <= 0.01f) {
				CancelInvoke("TouchVRModeUpdate_3");

				touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha = 0.0f;
				touchVRModeImgs[3].SetActive(false);
				
				// Deactivates every help panel, including any never shown, before hiding their
				// container.
				for(int i = 0; i < touchVRModeImgs.Length; i++) {
					touchVRModeImgs[i].SetActive(false);
				}
				
				// Hides the GameObject that parents panel 0, taking its children out of view.
				touchVRModeImgs[0].transform.parent.gameObject.SetActive(false);
				Debug.Log("도움말 끝");
				
				// Issues Play on the already started player once the help layer is gone.
				AVPROMediaPlayer.Play();
			}
		}
    }
    
    /// <summary>
    /// When isGearVR is false, redirects the shared private references to the screen-only "_normal"
    /// objects. When it is true, the private fields are left unchanged. Every later method reads
    /// only the private fields.
    /// </summary>
    private void SetCanvasToShowSubTitle()
    {
		if(Load.LoadBool("isGearVR")) {
			
		} else {
			subTitlePanel = subTitlePanel_normal;	
			subTitleImg = subTitleImg_normal;
			creditTitle = creditTitle_normal;
			subTitle = subTitle_normal;
			button_skip = button_skip_normal;
			buttonText_skip = buttonText_skip_normal;
		 	buttonText_time = buttonText_time_normal;
		}
    }
    
    /// <summary>
    /// Confirm handler of the first-run prompt. It subscribes to player events before the help
    /// sequence starts, so the end of playback always finds the handler in place.
    /// </summary>
    private void ReadySetIntro()
    {
        //비디오 재생이 끝나면 종료(AVPro Video 이용)
        AVPROMediaPlayer.Events.AddListener(PauseIntro);
        HelpMessageStart();
    }
    
    /// <summary>
    /// Receives every MediaPlayer event and logs its type. Only FinishedPlaying acts, and it leaves
    /// the scene through the same path as the skip button.
    /// </summary>
    public void PauseIntro(MediaPlayer mp, MediaPlayerEvent.EventType et, ErrorCode errorCode)
    {
        Debug.Log("현재상태: " + et.ToString());
        if(et.Equals(MediaPlayerEvent.EventType.FinishedPlaying))
        {
            OnClickSkipButton();
        }
    }

    /// <summary>
    /// Shows help panel 0 fully opaque and starts the first help step; the later steps chain
    /// themselves from here.
    /// </summary>
    private void HelpMessageStart()
    {
		touchVRModeImgs[0].SetActive(true);
		// Set to 1 explicitly, because TouchVRModeUpdate_0 counts down from this value and needs
		// thirteen 0.08 steps to reach its threshold.
		touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 1.0f;
		
		soundCtrl.HelpMessagePlay();
		InvokeRepeating("TouchVRModeUpdate_0", 0.0f, 0.01f);
    }
    
    /// <summary>
    /// Starts the video and its three polling callbacks. Credits are checked every 0.1 s, which is
    /// coarse enough for their one-second stages. Subtitles are checked every 0.01 s, because their
    /// show window is only 500 ms wide.
    /// </summary>
    private void PlayIntro()
    {
        AVPROMediaPlayer.Play();

        // The subtitle panel is activated here, so it appears only once playback begins.
        subTitlePanel.SetActive(true);

        InvokeRepeating("CreditUpdate", 0.0f, 0.1f);
        InvokeRepeating("SubTitleUpdate", 0.0f, 0.01f);
        // Ticks once per second to drive the visible countdown before the skip button becomes
        // usable.
        InvokeRepeating("TimeUpdate", 0.0f, 1.0f); //스킵버튼
    }
    
    /// <summary>
    /// Cancel handler of the first-run prompt; it leaves the scene exactly as the returning-launch
    /// path does.
    /// </summary>
    private void SkipIntro()
    {
        Destroy(GameObject.Find("SoundRoot"));
        AutoFade.LoadLevel("Start-Scene", 0.3f, 0.5f, Color.black);
    }
    
    /// <summary>
    /// Allocates the nine credit windows and their three per-stage flag arrays, then fills the
    /// windows in ascending order. The array size must match the nine branches in CreditUpdate. For
    /// example, window 0 covers 6910 to 13915 ms, and its fade-out stage runs until 14915 ms.
    /// </summary>
    private void SetFrames()
    {
        headFrame = new int[9];
        tailFrame = new int[9];

        passedHeadFrame = new bool[9];
        passedMiddleFrame = new bool[9];
        passedTailFrame = new bool[9];

        lastFrameMS = 154347;

        headFrame[0] = 6910;
        tailFrame[0] = 13915;
        headFrame[1] = 64879;
        tailFrame[1] = 72707;
        headFrame[2] = 73730;
        tailFrame[2] = 81123;
        headFrame[3] = 82155;
        tailFrame[3] = 89790;
        headFrame[4] = 90758;
        tailFrame[4] = 97667;
        headFrame[5] = 98845;
        tailFrame[5] = 105915;
        headFrame[6] = 107425;
        tailFrame[6] = 115415;
        headFrame[7] = 116728;
        tailFrame[7] = 123603;
        headFrame[8] = 125759;
        tailFrame[8] = 133088;
    }
    
    /// <summary>
    /// Polls the video time every 0.1 s and finds the first credit window i whose range
    /// headFrame[i] to tailFrame[i] + 1000 contains it. Each window has three stages: a head stage
    /// that starts the fade-in, a middle stage that ensures the text is visible, and a tail stage
    /// that starts the fade-out. Because the windows are tested in order, at 90758 to 90790 ms,
    /// where window 3's tail overlaps window 4's head, window 3 wins.
    /// </summary>
    private void CreditUpdate()
    {
        float now = AVPROMediaPlayer.Control.GetCurrentTimeMs();

        // Window 0 spans 6910 to 14915 ms. At 7500 ms the head stage matches (6910 to 7910); at
        // 8000 ms the middle stage matches; at 14200 ms the tail stage matches.
        if(now >= headFrame[0] && now <= tailFrame[0] + 1000)
        {
            // The head stage covers the first second of the window. Its range is tested first, so
            // the middle stage's nominal start at head + 700 is effectively head + 1000.
            if(now >= headFrame[0] && now <= headFrame[0] + 1000)
            {
                if(!passedHeadFrame[0])
                {
                    passedHeadFrame[0] = true;
                    // The opposite fade is cancelled first, so FadeInUpdate and FadeOutUpdate
                    // never both change the same alpha.
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("PRODUCED BY EXAMPLE MEDIA STUDIO");
                    // Window 0 is bottom-centered; windows 1 to 8 use lower-left alignment, with
                    // leading spaces inside their text for positioning.
                    creditTitle.alignment = TextAnchor.LowerCenter;
                }
            }
            else if(now >= headFrame[0] + 700 && now <= tailFrame[0])
            {
                if(!passedMiddleFrame[0])
                {
                    // The middle stage re-applies the text. This covers playback that reached the
                    // window after its head second had passed.
                    passedMiddleFrame[0] = true;
                    ShowCreditText("PRODUCED BY EXAMPLE MEDIA STUDIO");
                    creditTitle.alignment = TextAnchor.LowerCenter;
                    // Only if the head stage never ran: the caption is made opaque at once instead
                    // of fading, so a late start still shows it.
                    if(!passedHeadFrame[0])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[0] && now <= tailFrame[0] + 1000)
            {
                if(!passedTailFrame[0])
                {
                    // The tail stage fades out over the last second plus the extra 1000 ms the
                    // outer range allows beyond tailFrame.
                    passedTailFrame[0] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("PRODUCED BY EXAMPLE MEDIA STUDIO");
                    creditTitle.alignment = TextAnchor.LowerCenter;
                }
            }
        }
        else if(now >= headFrame[1] && now <= tailFrame[1] + 1000)
        {
            if(now >= headFrame[1] && now <= headFrame[1] + 1000)
            {
                if(!passedHeadFrame[1])
                {
                    passedHeadFrame[1] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    // The rich-text size tags give a smaller role line over a larger name line;
                    // the leading newline and spaces position both lines within the lower-left
                    // aligned text.
                    ShowCreditText("<size=37>\n                 VR WORLD MAIN DIRECTOR</size>\n<size=66>                           ALEX MORGAN</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[1] + 700 && now <= tailFrame[1])
            {
                if(!passedMiddleFrame[1])
                {
                    passedMiddleFrame[1] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD MAIN DIRECTOR</size>\n<size=66>                           ALEX MORGAN</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if (!passedHeadFrame[1]) {
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                    }
                }
            }
            else if(now >= tailFrame[1] && now <= tailFrame[1] + 1000)
            {
                if(!passedTailFrame[1])
                {
                    passedTailFrame[1] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD MAIN DIRECTOR</size>\n<size=66>                           ALEX MORGAN</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[2] && now <= tailFrame[2] + 1000)
        {
            if(now >= headFrame[2] && now <= headFrame[2] + 1000)
            {
                if(!passedHeadFrame[2])
                {
                    passedHeadFrame[2] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD TECHNOLOGY DIRECTOR</size>\n<size=66>                           CHRIS PARKER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[2] + 700 && now <= tailFrame[2])
            {
                if(!passedMiddleFrame[2])
                {
                    passedMiddleFrame[2] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD TECHNOLOGY DIRECTOR</size>\n<size=66>                           CHRIS PARKER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if (!passedHeadFrame[2]) {
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                    }
                }
            }
            else if(now >= tailFrame[2] && now <= tailFrame[2] + 1000)
            {
                if(!passedTailFrame[2])
                {
                    passedTailFrame[2] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD TECHNOLOGY DIRECTOR</size>\n<size=66>                           CHRIS PARKER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[3] && now <= tailFrame[3] + 1000)
        {
            if(now >= headFrame[3] && now <= headFrame[3] + 1000)
            {
                if(!passedHeadFrame[3])
                {
                    passedHeadFrame[3] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT R&D MANAGER</size>\n<size=66>                           JORDAN BLAKE</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[3] + 700 && now <= tailFrame[3])
            {
                if(!passedMiddleFrame[3])
                {
                    passedMiddleFrame[3] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT R&D MANAGER</size>\n<size=66>                           JORDAN BLAKE</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[3])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[3] && now <= tailFrame[3] + 1000)
            {
                if(!passedTailFrame[3])
                {
                    passedTailFrame[3] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT R&D MANAGER</size>\n<size=66>                           JORDAN BLAKE</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[4] && now <= tailFrame[4] + 1000)
        {
            if(now >= headFrame[4] && now <= headFrame[4] + 1000)
            {
                if(!passedHeadFrame[4])
                {
                    passedHeadFrame[4] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD INTERFACE DESIGN MANAGER</size>\n<size=66>                           TAYLOR REED</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[4] + 700 && now <= tailFrame[4])
            {
                if(!passedMiddleFrame[4])
                {
                    passedMiddleFrame[4] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD INTERFACE DESIGN MANAGER</size>\n<size=66>                           TAYLOR REED</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[4])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[4] && now <= tailFrame[4] + 1000)
            {
                if(!passedTailFrame[4])
                {
                    passedTailFrame[4] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD INTERFACE DESIGN MANAGER</size>\n<size=66>                           TAYLOR REED</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[5] && now <= tailFrame[5] + 1000)
        {
            if(now >= headFrame[5] && now <= headFrame[5] + 1000)
            {
                if(!passedHeadFrame[5])
                {
                    passedHeadFrame[5] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD VISUAL DESIGN MANAGER</size>\n<size=66>                           SAM CARTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[5] + 700 && now <= tailFrame[5])
            {
                if(!passedMiddleFrame[5])
                {
                    passedMiddleFrame[5] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD VISUAL DESIGN MANAGER</size>\n<size=66>                           SAM CARTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[5])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[5] && now <= tailFrame[5] + 1000)
            {
                if(!passedTailFrame[5])
                {
                    passedTailFrame[5] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD VISUAL DESIGN MANAGER</size>\n<size=66>                           SAM CARTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[6] && now <= tailFrame[6] + 1000)
        {
            if(now >= headFrame[6] && now <= headFrame[6] + 1000)
            {
                if(!passedHeadFrame[6])
                {
                    passedHeadFrame[6] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT PLANNING MANAGER</size>\n<size=66>                           DANA FOSTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[6] + 700 && now <= tailFrame[6])
            {
                if(!passedMiddleFrame[6])
                {
                    passedMiddleFrame[6] = true;
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT PLANNING MANAGER</size>\n<size=66>                           DANA FOSTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[6])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[6] && now <= tailFrame[6] + 1000)
            {
                if(!passedTailFrame[6])
                {
                    passedTailFrame[6] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 VR WORLD CONTENT PLANNING MANAGER</size>\n<size=66>                           DANA FOSTER</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[7] && now <= tailFrame[7] + 1000)
        {
            if(now >= headFrame[7] && now <= headFrame[7] + 1000)
            {
                if(!passedHeadFrame[7])
                {
                    passedHeadFrame[7] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 CTO, VR WORLD HARDWARE SUPERVISOR</size>\n<size=66>                           ROBIN HAYES</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[7] + 700 && now <= tailFrame[7])
            {
                if(!passedMiddleFrame[7])
                {
                    passedMiddleFrame[7] = true;
                    ShowCreditText("<size=37>\n                 CTO, VR WORLD HARDWARE SUPERVISOR</size>\n<size=66>                           ROBIN HAYES</size>");
                    subTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[7])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[7] && now <= tailFrame[7] + 1000)
            {
                if(!passedTailFrame[7])
                {
                    passedTailFrame[7] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 CTO, VR WORLD HARDWARE SUPERVISOR</size>\n<size=66>                           ROBIN HAYES</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
        else if(now >= headFrame[8] && now <= tailFrame[8] + 1000)
        {
            if(now >= headFrame[8] && now <= headFrame[8] + 1000)
            {
                if(!passedHeadFrame[8])
                {
                    passedHeadFrame[8] = true;
                    CancelInvoke("FadeOutUpdate");
                    InvokeRepeating("FadeInUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 CEO, VR WORLD EDITOR DIRECTOR</size>\n<size=66>                           CASEY WELLS</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
            else if(now >= headFrame[8] + 700 && now <= tailFrame[8])
            {
                if(!passedMiddleFrame[8])
                {
                    passedMiddleFrame[8] = true;
                    ShowCreditText("<size=37>\n                 CEO, VR WORLD EDITOR DIRECTOR</size>\n<size=66>                           CASEY WELLS</size>");
                    subTitle.alignment = TextAnchor.LowerLeft;
                    if(!passedHeadFrame[8])
                        creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
                }
            }
            else if(now >= tailFrame[8] && now <= tailFrame[8] + 1000)
            {
                if(!passedTailFrame[8])
                {
                    passedTailFrame[8] = true;
                    CancelInvoke("FadeInUpdate");
                    InvokeRepeating("FadeOutUpdate", 0.0f, 0.02f);
                    ShowCreditText("<size=37>\n                 CEO, VR WORLD EDITOR DIRECTOR</size>\n<size=66>                           CASEY WELLS</size>");
                    creditTitle.alignment = TextAnchor.LowerLeft;
                }
            }
        }
    }
    
    /// <summary>
    /// Replaces the whole caption text; visibility is left to the CanvasGroup fades.
    /// </summary>
    private void ShowCreditText(string _textToShow)
    {
        creditTitle.text = _textToShow;
    }
    
    /// <summary>
    /// Each new subtitle starts a resize loop for the backing image. If a previous loop is still
    /// running, both repeat until one call cancels them, because CancelInvoke by name stops every
    /// repeat of that method on this component.
    /// </summary>
    private void ShowSubTitleText(string _textToShow)
    {
        subTitle.text = _textToShow;
        InvokeRepeating("SetImageRectSizeInvRpt", 0.0f, 0.01f);
    }
    
    /// <summary>
    /// Clears the text without restarting the resize loop, so the backing image keeps its last size
    /// until it is deactivated.
    /// </summary>
    private void HideSubTitleText()
    {
        subTitle.text = string.Empty;
    }
    
    /// <summary>
    /// Windows 0 to 10 run back to back, each tail equal to the next head, so lines replace one
    /// another without gaps from 12214 to 56979 ms. Window 11 follows after a gap, from 58344 to
    /// 62552 ms.
    /// </summary>
    private void SetSubTitleFrames()
    {
        headFrame_st[0] = 12214;
        tailFrame_st[0] = 14203;
        headFrame_st[1] = 14203;
        tailFrame_st[1] = 17800;
        headFrame_st[2] = 17800;
        tailFrame_st[2] = 22371;
        headFrame_st[3] = 22371;
        tailFrame_st[3] = 25820;
        headFrame_st[4] = 25820;
        tailFrame_st[4] = 31205;
        headFrame_st[5] = 31205;
        tailFrame_st[5] = 34383;
        headFrame_st[6] = 34383;
        tailFrame_st[6] = 38739;
        headFrame_st[7] = 38739;
        tailFrame_st[7] = 43221;
        headFrame_st[8] = 43221;
        tailFrame_st[8] = 46867;
        headFrame_st[9] = 46867;
        tailFrame_st[9] = 50067;
        headFrame_st[10] = 50067;
        tailFrame_st[10] = 56979;
        headFrame_st[11] = 58344;
        tailFrame_st[11] = 62552;
    }
    
    /// <summary>
    /// Polls the video time every 0.01 s and handles the first subtitle window containing it. A
    /// line is shown once, inside the first 500 ms of its window. A line whose first 500 ms pass
    /// without a poll is not shown later. The last 500 ms set the tail flag, and only windows 10
    /// and 11 also clear the text.
    /// </summary>
    private void SubTitleUpdate()
    {
        float now = AVPROMediaPlayer.Control.GetCurrentTimeMs();
        
        // Shared boundaries are inclusive on both sides, so at exactly 14203 ms window 0 matches
        // and window 1 shows on the next poll.
        if(now >= headFrame_st[0] && now <= tailFrame_st[0])
        {
            // The localized line is chosen on every poll inside the window, even when neither the
            // show stage nor the end stage acts.
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                // Korean, English and Chinese get their own line; every other language uses the
                // English text, here and in each window below.
                str = "   사용자 여러분 안녕하세요. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   Hello. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   你好. ";
            }
            else
            {
                str = "   Hello. ";
            }

            // Show stage: 12214 to 12714 ms for window 0.
            if(now >= headFrame_st[0] && now <= headFrame_st[0] + 500)
            {
                if(!onceHeadShowed[0])
                {
                    onceHeadShowed[0] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[0] - 500 && now <= tailFrame_st[0])
            {
                // Windows 0 to 9 take no end action; the next window's show stage overwrites the
                // text instead.
                if(!onceTailShowed[0])
                {
                    onceTailShowed[0] = true;
                }
            }
        }
        else if(now >= headFrame_st[1] && now <= tailFrame_st[1])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   가상현실 테마파크 VR월드에서는 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   In virtual reality theme park, VR World  ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   在虚拟现实主题公园，VR世界  ";
            }
            else
            {
                str = "   In virtual reality theme park, VR World, ";
            }

            if(now >= headFrame_st[1] && now <= headFrame_st[1] + 500)
            {
                if(!onceHeadShowed[1])
                {
                    onceHeadShowed[1] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[1] - 500 && now <= tailFrame_st[1])
            {
                if(!onceTailShowed[1])
                {
                    onceTailShowed[1] = true;
                }
            }
        }
        else if(now >= headFrame_st[2] && now <= tailFrame_st[2])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   내가 원하는 VR 콘텐츠를 아주 쉽게 이용할 수 있습니다. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   you can use VR contents very conveniently. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   您可以非常方便地使用VR内容。 ";
            }
            else
            {
                str = "   you can use VR contents very conveniently. ";
            }
            
            if(now >= headFrame_st[2] && now <= headFrame_st[2] + 500)
            {
                if(!onceHeadShowed[2])
                {
                    onceHeadShowed[2] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[2] - 500 && now <= tailFrame_st[2])
            {
                if(!onceTailShowed[2])
                {
                    onceTailShowed[2] = true;
                }
            }
        }
        else if(now >= headFrame_st[3] && now <= tailFrame_st[3])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   유무료 콘텐츠들이 다양하게 구비되어있고 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   There is a lot of free and paid contents, ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   有很多免费和付费的内容， ";
            }
            else
            {
                str = "   There is a lot of free and paid contents, ";
            }
            
            if(now >= headFrame_st[3] && now <= headFrame_st[3] + 500)
            {
                if(!onceHeadShowed[3])
                {
                    onceHeadShowed[3] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[3] - 500 && now <= tailFrame_st[3])
            {
                if(!onceTailShowed[3])
                {
                    onceTailShowed[3] = true;
                }
            }
        }
        else if(now >= headFrame_st[4] && now <= tailFrame_st[4])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   사용자는 원하는 콘텐츠를 골라 플레이하기만 하면 됩니다. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   and all you need to do is just to pick one and play it. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   所有你需要做的只是选择一个并玩它。 ";
            }
            else
            {
                str = "   and all you need to do is just to pick one and play it. ";
            }
            
            if(now >= headFrame_st[4] && now <= headFrame_st[4] + 500)
            {
                if(!onceHeadShowed[4])
                {
                    onceHeadShowed[4] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[4] - 500 && now <= tailFrame_st[4])
            {
                if(!onceTailShowed[4])
                {
                    onceTailShowed[4] = true;
                }
            }
        }
        else if(now >= headFrame_st[5] && now <= tailFrame_st[5])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   결제 또한 VR상에서 바로 진행하실 수 있기 때문에 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   Also, you can instantly pay for contents in VR ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   此外，您可以立即支付VR中的内容 ";
            }
            else
            {
                str = "   Also, you can instantly pay for contents in VR ";
            }
            
            if(now >= headFrame_st[5] && now <= headFrame_st[5] + 500)
            {
                if(!onceHeadShowed[5])
                {
                    onceHeadShowed[5] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[5] - 500 && now <= tailFrame_st[5])
            {
                if(!onceTailShowed[5])
                {
                    onceTailShowed[5] = true;
                }
            }
        }
        else if(now >= headFrame_st[6] && now <= tailFrame_st[6])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   번거롭게 복잡한 결제과정을 거치지 않습니다. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   without any complicated payment process. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   没有任何复杂的付款过程。 ";
            }
            else
            {
                str = "   without any complicated payment process. ";
            }
            
            if(now >= headFrame_st[6] && now <= headFrame_st[6] + 500)
            {
                if(!onceHeadShowed[6])
                {
                    onceHeadShowed[6] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[6] - 500 && now <= tailFrame_st[6])
            {
                if(!onceTailShowed[6])
                {
                    onceTailShowed[6] = true;
                }
            }
        }
        else if(now >= headFrame_st[7] && now <= tailFrame_st[7])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   교육콘텐츠부터 온라인 게임까지 제공되는 VR월드는 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   VR World providing from education contents to online games ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   VR世界从教育内容提供给网络游戏 ";
            }
            else
            {
                str = "   VR World providing from education contents to online games ";
            }
            
            if(now >= headFrame_st[7] && now <= headFrame_st[7] + 500)
            {
                if(!onceHeadShowed[7])
                {
                    onceHeadShowed[7] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[7] - 500 && now <= tailFrame_st[7])
            {
                if(!onceTailShowed[7])
                {
                    onceTailShowed[7] = true;
                }
            }
        }
        else if(now >= headFrame_st[8] && now <= tailFrame_st[8])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   직접 사용자들이 VR월드에디터를 통해 만들어낸 가상현실 콘텐츠를 비롯하여 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   will be a place of endless virtual reality contents ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   将成为无尽的虚拟现实内容的地方 ";
            }
            else
            {
                str = "   will be a place of endless virtual reality contents ";
            }
            
            if(now >= headFrame_st[8] && now <= headFrame_st[8] + 500)
            {
                if(!onceHeadShowed[8])
                {
                    onceHeadShowed[8] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[8] - 500 && now <= tailFrame_st[8])
            {
                if(!onceTailShowed[8])
                {
                    onceTailShowed[8] = true;
                }
            }
        }
        else if(now >= headFrame_st[9] && now <= tailFrame_st[9])
        {
            string str = string.Empty;
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   끝없이 펼쳐지는 VR 콘텐츠의 장이 될 것이며 ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   and be the gateway to the virtual reality world ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   并成为虚拟现实世界的门户 ";
            }
            else
            {
                str = "   and be the gateway to the virtual reality world ";
            }
            
            if(now >= headFrame_st[9] && now <= headFrame_st[9] + 500)
            {
                if(!onceHeadShowed[9])
                {
                    onceHeadShowed[9] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[9] - 500 && now <= tailFrame_st[9])
            {
                if(!onceTailShowed[9])
                {
                    onceTailShowed[9] = true;
                }
            }
        }
        else if(now >= headFrame_st[10] && now <= tailFrame_st[10])
        {
            string str = string.Empty;

            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   VR 세상으로 들어가는 관문이 될 것입니다. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   including many VR contents created by the users using VR World Editor. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   包括使用VR World Editor创建的许多VR内容。 ";
            }
            else
            {
                str = "   including many VR contents created by the users using VR World Editor. ";
            }

            if(now >= headFrame_st[10] && now <= headFrame_st[10] + 500)
            {
                if(!onceHeadShowed[10])
                {
                    onceHeadShowed[10] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[10] - 500 && now <= tailFrame_st[10])
            {
                if(!onceTailShowed[10])
                {
                    onceTailShowed[10] = true;
                    // Cleared between 56479 and 56979 ms, leaving no subtitle during the gap
                    // before window 11 at 58344 ms.
                    HideSubTitleText();
                }
            }
        }
        else if(now >= headFrame_st[11] && now <= tailFrame_st[11])
        {
            string str = string.Empty;
            
            if(Application.systemLanguage.Equals(SystemLanguage.Korean))
            {
                str = "   VR월드에 오신 것을 환영합니다. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.English))
            {
                str = "   Welcome to VR World. ";
            }
            else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
            {
                str = "   欢迎来到VR World。 ";
            }
            else
            {
                str = "   Welcome to VR World. ";
            }

            if(now >= headFrame_st[11] && now <= headFrame_st[11] + 500)
            {
                if(!onceHeadShowed[11])
                {
                    onceHeadShowed[11] = true;
                    ShowSubTitleText(str);
                }
            }
            else if(now >= tailFrame_st[11] - 500 && now <= tailFrame_st[11])
            {
                if(!onceTailShowed[11])
                {
                    onceTailShowed[11] = true;
                    // After the final line the text is cleared and the backing image deactivated,
                    // so no empty box remains; nothing in this class reactivates it.
                    HideSubTitleText();
                    subTitleImg.SetActive(false);
                }
            }
        }
    }
    
    /// <summary>
    /// Runs every 0.02 s and adds 0.02 alpha each call, so a fade from 0 takes about 50 calls
    /// (nominally one second). It stops at 0.99 and snaps to 1 to absorb float rounding from the
    /// repeated additions.
    /// </summary>
    private void FadeInUpdate()
    {
        creditTitle.GetComponent<CanvasGroup>().alpha += 0.02f;

        if(creditTitle.GetComponent<CanvasGroup>().alpha >= 0.99f)
        {
            CancelInvoke("FadeInUpdate");
            creditTitle.GetComponent<CanvasGroup>().alpha = 1.0f;
        }
    }
    
    /// <summary>
    /// Mirror of FadeInUpdate: it subtracts 0.02 every 0.02 s, stops at 0.01 and snaps to exactly
    /// 0. A fade-in cut short by CreditUpdate starts fading out from whatever alpha it had reached.
    /// </summary>
    private void FadeOutUpdate()
    {
        creditTitle.GetComponent<CanvasGroup>().alpha -= 0.02f;
        
        if(creditTitle.GetComponent<CanvasGroup>().alpha <= 0.01f)
        {
            CancelInvoke("FadeOutUpdate");
            creditTitle.GetComponent<CanvasGroup>().alpha = 0.0f;
        }
    }
    
    /// <summary>
    /// Public exit path to the start scene; PauseIntro also calls it when playback finishes.
    /// </summary>
    public void OnClickSkipButton()
    {
        Destroy(GameObject.Find("SoundRoot"));
        AutoFade.LoadLevel("Start-Scene", 0.3f, 0.5f, Color.black);
    }
    
    /// <summary>
    /// Counts only while the player reports playing and has passed 100 ms, so the countdown does
    /// not advance before the first frames or during pauses. The post-decrement shows 30, 29, … 0
    /// over 31 ticks; after 0 is shown, sec is -1, which ends the countdown.
    /// </summary>
    private void TimeUpdate()
    {
        if(AVPROMediaPlayer.Control.IsPlaying() && AVPROMediaPlayer.Control.GetCurrentTimeMs() >= 100)
        {
            buttonText_time.GetComponent<Text>().text = (sec--).ToString();
            
            if(sec.Equals(-1))
            {
                CancelInvoke("TimeUpdate");
                // Reset so the field holds its starting value again once the countdown stops.
                sec = 30;
                
                // Starts the swap from the countdown label to the skip label.
                InvokeRepeating("CrossDissolveUpdate", 0.0f, 0.01f);
            }
        }
    }
    
    /// <summary>
    /// Every 0.01 s, moves the countdown label 0.08 toward transparent and the skip label 0.08
    /// toward opaque; from 1 and 0 respectively, thirteen steps satisfy both checks. It then makes
    /// the skip button usable.
    /// </summary>
    private void CrossDissolveUpdate()
    {
        float value = 0.08f;

        buttonText_time.GetComponent<CanvasGroup>().alpha -= value;
        buttonText_skip.GetComponent<CanvasGroup>().alpha += value;

        if(buttonText_time.GetComponent<CanvasGroup>().alpha <= 0.02f &&
           buttonText_skip.GetComponent<CanvasGroup>().alpha >= 0.98f)
        {
            CancelInvoke("CrossDissolveUpdate");
            
            buttonText_time.GetComponent<CanvasGroup>().alpha = 0.0f;
            buttonText_skip.GetComponent<CanvasGroup>().alpha = 1.0f;
            // The Button component is switched on only here, so the skip button cannot be pressed
            // during the countdown.
            button_skip.GetComponent<Button>().enabled = true;
            
            //버튼 터치가능영역 수정
            BoxCollider buttonBoxCollider = button_skip.AddComponent<BoxCollider>();
            // The collider is added once, because this callback cancels itself in the same block.
            // It is 272 by 100 by 1 units and centered 50 units below the button pivot, so it
            // spans from the pivot to 100 units below it.
            buttonBoxCollider.center = new Vector3(0.0f, -50.0f, 0.0f);
            buttonBoxCollider.size = new Vector3(272.0f, 100.0f, 1.0f);
        }
    }
    
    /// <summary>
    /// Sizes the subtitle backing image to the text's preferred size plus 20 units on each axis;
    /// for example, a preferred size of 400 by 40 gives 420 by 60. It cancels itself only on a call
    /// that finds the size already at that target, so it runs at least twice per line and keeps
    /// going while the preferred size changes.
    /// </summary>
    private void SetImageRectSizeInvRpt()
    {
        float textWidth = subTitle.GetComponent<Text>().preferredWidth;
        float textHeight = subTitle.GetComponent<Text>().preferredHeight;
        
        if(subTitleImg.GetComponent<RectTransform>().sizeDelta.Equals(new Vector2(textWidth + 20.0f, textHeight + 20.0f)))
        {
            CancelInvoke("SetImageRectSizeInvRpt");
        }
        
        subTitleImg.GetComponent<RectTransform>().sizeDelta = new Vector2(textWidth + 20.0f, textHeight + 20.0f);
    }
    
    /// <summary>
    /// Localizes the skip label and the seven help labels by system language, with the English text
    /// as the fallback. It needs buttonText_skip to be assigned, so Start calls it after
    /// SetCanvasToShowSubTitle.
    /// </summary>
    private void LanguageSet()
    {
        if(Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            // Overwrites whatever text the skip label had, before the cross-dissolve makes it
            // visible.
            buttonText_skip.GetComponent<Text>().text = "스킵하기";
            touchVRModeTexts[0].GetComponent<Text>().text = "화면을 드래그하여 360도 주위를 둘러볼 수 있어요";
            touchVRModeTexts[1].GetComponent<Text>().text = "왼쪽 컨트롤러";
            touchVRModeTexts[2].GetComponent<Text>().text = "오른쪽 버튼";
            touchVRModeTexts[3].GetComponent<Text>().text = "왼쪽 컨트롤러로 이동하거나, 주위를 둘러볼 수 있고,\n오른쪽 버튼으로는 무언가를 선택할 수 있어요!";
            touchVRModeTexts[4].GetComponent<Text>().text = "마그네틱 센서";
            touchVRModeTexts[5].GetComponent<Text>().text = "화면을 터치하여  줌인, 줌아웃이 가능해요!\n(단, 터치VR모드에서만 가능해요~)";
            touchVRModeTexts[6].GetComponent<Text>().text = "즐거운 플레이 되세요!";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.English))
        {
            // English strings; the final else branch repeats them for every language not matched
            // above.
            buttonText_skip.GetComponent<Text>().text = "SKIP";
            touchVRModeTexts[0].GetComponent<Text>().text = "You may look around virtual space by dragging screen.";
            touchVRModeTexts[1].GetComponent<Text>().text = "Left controller";
            touchVRModeTexts[2].GetComponent<Text>().text = "Right button";
            touchVRModeTexts[3].GetComponent<Text>().text = "You can move or look around using left controller,\nand select using right button.";
            touchVRModeTexts[4].GetComponent<Text>().text = "Magnetic sensor";
            touchVRModeTexts[5].GetComponent<Text>().text = "It is available to zoom screen in and out!\n(on Touch VR only)";
            touchVRModeTexts[6].GetComponent<Text>().text = "Enjoy!";
        }
        else if(Application.systemLanguage.Equals(SystemLanguage.Chinese))
        {
            // Chinese strings for the skip label and all seven help labels.
            buttonText_skip.GetComponent<Text>().text = "跳跃";
            touchVRModeTexts[0].GetComponent<Text>().text = "您可以通过拖动屏幕来查看虚拟空间。";
            touchVRModeTexts[1].GetComponent<Text>().text = "左控制器";
            touchVRModeTexts[2].GetComponent<Text>().text = "右按钮";
            touchVRModeTexts[3].GetComponent<Text>().text = "您可以使用左侧控制器移动或环视四周，然后选择使用右键。";
            touchVRModeTexts[4].GetComponent<Text>().text = "磁传感器";
            touchVRModeTexts[5].GetComponent<Text>().text = "它可以放大和缩小屏幕！\n(只有 Touch VR)";
            touchVRModeTexts[6].GetComponent<Text>().text = "请享用!";
        }
        else 
        {
            // Fallback for every language not matched above, identical to the English branch.
            buttonText_skip.GetComponent<Text>().text = "SKIP";
            touchVRModeTexts[0].GetComponent<Text>().text = "You may look around virtual space by dragging screen.";
            touchVRModeTexts[1].GetComponent<Text>().text = "Left controller";
            touchVRModeTexts[2].GetComponent<Text>().text = "Right button";
            touchVRModeTexts[3].GetComponent<Text>().text = "You can move or look around using left controller,\nand select using right button.";
            touchVRModeTexts[4].GetComponent<Text>().text = "Magnetic sensor";
            touchVRModeTexts[5].GetComponent<Text>().text = "It is available to zoom screen in and out!\n(on Touch VR only)";
            touchVRModeTexts[6].GetComponent<Text>().text = "Enjoy!";
        }
    }
}
