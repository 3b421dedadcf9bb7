/*
 * Plays a one-time, timed sequence of help screens the first time the cinema scene opens in each
 * of two camera modes, then starts the movie and gives back the cursor. Start reads the stored
 * "camMode" and a per-mode first-run flag, and on a first run starts the stage-0 update for that
 * mode. The mode has two chains of four stage methods, each driven by InvokeRepeating. Each stage
 * waits on its own counter, crossfades its CanvasGroup into the next, cancels itself and schedules
 * the next stage, so only one stage of a chain repeats at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager_cinema : MonoBehaviour {

    /// <summary>
    /// Both cursor objects are hidden while help plays and turned back on only at the end of a
    /// stage-3 method, so the user cannot select anything during the messages.
    /// </summary>
    public GameObject cursor_Collider;
    public GameObject cursor_img;

    /// <summary>
    /// Its StartMovie is called either at once on a repeat run or during the stage-2 to stage-3
    /// handover of a first run.
    /// </summary>
    public MovieManager movieManager;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Enabled only for camMode 2, either right away on a repeat run or when the HMD help finishes.
    /// </summary>
    public ShakeMyHead ShakeMyHead;
    [Header("Help Meessages")]
    private int[] touchVRModeNum = new int[4];
    /// <summary>
    /// Stage images for the touch chain, shown in order 0 to 3. Each needs a CanvasGroup because
    /// the stage methods fade it through GetComponent&lt;CanvasGroup&gt;().
    /// </summary>
    public GameObject[] touchVRModeImgs = new GameObject[4];
    public Text[] touchVRModeTexts = new Text[4];

    /// <summary>
    /// Tick counters for the HMD chain, used the same way as touchVRModeNum.
    /// </summary>
    private int[] HMDVRModeNum = new int[4];
    public GameObject[] HMDVRModeImgs = new GameObject[4];
    /// <summary>
    /// LanguageSet writes indices 0 to 4, so this array needs at least five entries.
    /// </summary>
    public Text[] HMDVRModeTexts = new Text[5];

    void Start ()
    {
        // Runs first so the text labels are already localized before any help image becomes
        // visible.
        LanguageSet();
        // Any camMode other than 1 or 2 skips both branches, so no help plays and the movie is not
        // started here.
        if (Load.LoadInt("camMode").Equals(1))
        {

            // A stored flag of 0 means this mode has not shown its help yet, and the flag is set
            // to 1 just below so later launches take the else branch.
            if (Load.LoadInt("first_run_camMode_1").Equals(0))
            {
                cursor_Collider.SetActive(false);
                cursor_img.SetActive(false);

                // Removes any repeating StartUpdate call scheduled on this component, so it cannot
                // run while help is on screen.
                CancelInvoke("StartUpdate");

            //play help message on touch vr mode in cinema app
            Save.SaveInt("first_run_camMode_1", 1);

            // The first image is forced visible and opaque, because the stage-0 crossfade counts
            // its alpha down from 1.
            touchVRModeImgs[0].SetActive(true);
            touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 1;
                // Starts the touch chain. The 0.01 s repeat rate sets how fast the counter and
                // fades advance.
                InvokeRepeating("TouchVRModeUpdate_0", 0, 0.01f);


                soundCtrl.HelpMessagePlay();
                soundCtrl.HelpBGMPlay();
            }
            else
            {
                // Repeat run: the movie starts at once and both help panels, the parents of the
                // first images, are hidden.
                movieManager.StartMovie();

                touchVRModeImgs[0].transform.parent.gameObject.SetActive(false);
                HMDVRModeImgs[0].transform.parent.gameObject.SetActive(false);
            }


        }
        else if(Load.LoadInt("camMode").Equals(2))
        {
            if (Load.LoadInt("first_run_camMode_2").Equals(0))
            {
                cursor_Collider.SetActive(false);
                cursor_img.SetActive(false);

                CancelInvoke("StartUpdate");

                //play help message on hmd vr mode in cinema app
                Save.SaveInt("first_run_camMode_2", 1);

                // Same setup as the touch branch, but it drives the HMD image chain.
                HMDVRModeImgs[0].SetActive(true);
                HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 1;
                InvokeRepeating("HMDVRModeUpdate_0", 0, 0.01f);


                soundCtrl.HelpMessagePlay();
                soundCtrl.HelpBGMPlay();
            }
            else
            {
                movieManager.StartMovie();

                touchVRModeImgs[0].transform.parent.gameObject.SetActive(false);
                HMDVRModeImgs[0].transform.parent.gameObject.SetActive(false);

                // In HMD mode the ShakeMyHead component is switched on with the movie, since no
                // help sequence is left to finish first.
                ShakeMyHead.enabled = true;
            }
        }
    }

    /// <summary>
    /// Stage 0 of the touch chain: wait, then crossfade image 0 into image 1. Each call adds one
    /// tick, so 700 ticks at the nominal 0.01 s rate is about 7 seconds of display.
    /// </summary>
    private void TouchVRModeUpdate_0()
    {
        touchVRModeNum[0]++;
        if (touchVRModeNum[0] >= 700)
        {
            // Both alphas move 0.08 per tick. Starting from 1 and 0, after 12 ticks they are 0.04
            // and 0.96, which fails the check below. After 13 ticks they are -0.04 and 1.04, which
            // passes, so the crossfade takes 13 ticks.
            touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha <= 0.01f && touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                // Cancelled before the next stage is scheduled, so two stages never repeat at the
                // same time.
                CancelInvoke("TouchVRModeUpdate_0");

                touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 0;
                touchVRModeImgs[0].SetActive(false);
                touchVRModeImgs[1].SetActive(true);
                // Each handover schedules the next method by its string name, so renaming a stage
                // method also means changing this string.
                InvokeRepeating("TouchVRModeUpdate_1", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
            }
        }
    }
    private void TouchVRModeUpdate_1()
    {
        touchVRModeNum[1]++;
        if (touchVRModeNum[1] >= 700)
        {
            touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha <= 0.01f && touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                CancelInvoke("TouchVRModeUpdate_1");

                touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha = 0;
                touchVRModeImgs[1].SetActive(false);
                touchVRModeImgs[2].SetActive(true);
                InvokeRepeating("TouchVRModeUpdate_2", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
            }
        }
    }
    /// <summary>
    /// Stage 2 differs from the earlier stages: when it hands over, it starts the movie and stops
    /// the help music while the last message is still showing.
    /// </summary>
    private void TouchVRModeUpdate_2()
    {
        touchVRModeNum[2]++;
        if (touchVRModeNum[2] >= 700)
        {
            touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha <= 0.01f && touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                CancelInvoke("TouchVRModeUpdate_2");

                // The movie begins as soon as image 3 takes over, not after the help finishes.
                movieManager.StartMovie();

                touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha = 0;
                touchVRModeImgs[2].SetActive(false);
                touchVRModeImgs[3].SetActive(true);
                InvokeRepeating("TouchVRModeUpdate_3", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
                soundCtrl.HelpBGMStop();
            }
        }
    }
    /// <summary>
    /// Final touch stage: there is no next image, so it only fades image 3 out. It waits a shorter
    /// 400 ticks first, then fades for 13 ticks from alpha 1.
    /// </summary>
    private void TouchVRModeUpdate_3()
    {
        touchVRModeNum[3]++;
        if (touchVRModeNum[3] >= 400)
        {
            touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha -= 0.08f;

            if (touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha <= 0.01f)
            {
                CancelInvoke("TouchVRModeUpdate_3");

                touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha = 0;
                touchVRModeImgs[3].SetActive(false);


                // Deactivates every image in the array, not only image 3, so no stage image stays
                // active when help ends.
                for (int i = 0; i < touchVRModeImgs.Length; i++)
                    touchVRModeImgs[i].SetActive(false);

                // The panels holding both chains are hidden, which ends the help overlay whichever
                // mode ran.
                touchVRModeImgs[0].transform.parent.gameObject.SetActive(false);
                HMDVRModeImgs[0].transform.parent.gameObject.SetActive(false);

                Debug.Log("도움말 끝");

                // Giving back the cursor is the last step of the sequence, so selection only works
                // again after the final fade.
                cursor_Collider.SetActive(true);
                cursor_img.SetActive(true);
            }
        }
    }


    /// <summary>
    /// The HMD chain uses the same timing and crossfade as the touch chain: 700 ticks of waiting,
    /// then 0.08 alpha steps until the outgoing alpha is 0.01 or less and the incoming alpha is
    /// 0.99 or more.
    /// </summary>
    private void HMDVRModeUpdate_0()
    {
        HMDVRModeNum[0]++;
        if (HMDVRModeNum[0] >= 700)
        {
            HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha <= 0.01f && HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                CancelInvoke("HMDVRModeUpdate_0");

                HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 0;
                HMDVRModeImgs[0].SetActive(false);
                InvokeRepeating("HMDVRModeUpdate_1", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
            }
        }
    }
    private void HMDVRModeUpdate_1()
    {
        HMDVRModeNum[1]++;
        if (HMDVRModeNum[1] >= 700)
        {
            HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha <= 0.01f && HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                CancelInvoke("HMDVRModeUpdate_1");

                HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha = 0;
                HMDVRModeImgs[1].SetActive(false);
                InvokeRepeating("HMDVRModeUpdate_2", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
            }
        }
    }
    /// <summary>
    /// As in the touch chain, stage 2 starts the movie and stops the help music at its handover.
    /// </summary>
    private void HMDVRModeUpdate_2()
    {
        HMDVRModeNum[2]++;
        if (HMDVRModeNum[2] >= 700)
        {
            HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha += 0.08f;

            if (HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha <= 0.01f && HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha >= 0.99f)
            {
                CancelInvoke("HMDVRModeUpdate_2");

                movieManager.StartMovie();

                HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha = 0;
                HMDVRModeImgs[2].SetActive(false);
                InvokeRepeating("HMDVRModeUpdate_3", 0, 0.01f);
                soundCtrl.HelpMessagePlay();
                soundCtrl.HelpBGMStop();
            }
        }
    }
    /// <summary>
    /// Ends the HMD help with the same cleanup as TouchVRModeUpdate_3 and also enables ShakeMyHead.
    /// </summary>
    private void HMDVRModeUpdate_3()
    {
        HMDVRModeNum[3]++;
        if (HMDVRModeNum[3] >= 400)
        {
            HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha -= 0.08f;

            if (HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha <= 0.01f)
            {
                CancelInvoke("HMDVRModeUpdate_3");

                HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha = 0;
                HMDVRModeImgs[3].SetActive(false);


                for (int i = 0; i < HMDVRModeImgs.Length; i++)
                    HMDVRModeImgs[i].SetActive(false);

                touchVRModeImgs[0].transform.parent.gameObject.SetActive(false);
                HMDVRModeImgs[0].transform.parent.gameObject.SetActive(false);

                Debug.Log("도움말 끝");

                cursor_Collider.SetActive(true);
                cursor_img.SetActive(true);


                // Enabling it only here keeps ShakeMyHead off while the HMD help messages are on
                // screen.
                ShakeMyHead.enabled = true;
            }
        }
    }

    /// <summary>
    /// Fills HMD labels 0 to 4 and touch labels 0 to 6 from the device language, so both text
    /// arrays must be that long in the scene.
    /// </summary>
    private void LanguageSet()
    {
        // Korean and Simplified Chinese get their own strings. Every other language, English
        // included, gets the same English strings.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                HMDVRModeTexts[0].GetComponent<Text>().text = "고개를 움직여 360도 VR 콘텐츠를 플레이하세요!";
                HMDVRModeTexts[1].GetComponent<Text>().text = "고개를 좌우로 돌리면 플레이를 중단할 수 있어요.";
                HMDVRModeTexts[2].GetComponent<Text>().text = "마그네틱 센서";
                HMDVRModeTexts[3].GetComponent<Text>().text = "일정시간 쳐다보거나 마그네틱 센서 또는\n블루투스 컨트롤러를 통해 무언가를 선택할 수 있어요!";
                HMDVRModeTexts[4].GetComponent<Text>().text = "즐거운 플레이 되세요!";
                touchVRModeTexts[0].GetComponent<Text>().text = "화면을 드래그하여 360도 주위를 둘러볼 수 있어요";
                touchVRModeTexts[1].GetComponent<Text>().text = "왼쪽 컨트롤러";
                touchVRModeTexts[2].GetComponent<Text>().text = "오른쪽 버튼";
                touchVRModeTexts[3].GetComponent<Text>().text = "왼쪽 컨트롤러로 이동하거나, 주위를 둘러볼 수 있고,\n오른쪽 버튼으로는 무언가를 선택할 수 있어요!";
                touchVRModeTexts[4].GetComponent<Text>().text = "마그네틱 센서";
                touchVRModeTexts[5].GetComponent<Text>().text = "화면을 터치하여  줌인, 줌아웃이 가능해요!\n(단, 터치VR모드에서만 가능해요~)";
                touchVRModeTexts[6].GetComponent<Text>().text = "즐거운 플레이 되세요!";
                break;

            case SystemLanguage.English:
                HMDVRModeTexts[0].GetComponent<Text>().text = "Play 360 VR contents with your head!";
                HMDVRModeTexts[1].GetComponent<Text>().text = "You may pause or stop VR contents shaking your head twice.";
                HMDVRModeTexts[2].GetComponent<Text>().text = "Magnetic sensor";
                HMDVRModeTexts[3].GetComponent<Text>().text = "You can click buttons by positioning cursor on buttons\nand using magnetic sensor or bluetooth controller.";
                HMDVRModeTexts[4].GetComponent<Text>().text = "Enjoy!";
                touchVRModeTexts[0].GetComponent<Text>().text = "You may look around virtual space by dragging screen.";
                touchVRModeTexts[1].GetComponent<Text>().text = "Left controller";
                touchVRModeTexts[2].GetComponent<Text>().text = "Right button";
                touchVRModeTexts[3].GetComponent<Text>().text = "You can move or look around using left controller,\nand select using right button.";
                touchVRModeTexts[4].GetComponent<Text>().text = "Magnetic sensor";
                touchVRModeTexts[5].GetComponent<Text>().text = "It is available to zoom screen in and out!\n(on Touch VR only)";
                touchVRModeTexts[6].GetComponent<Text>().text = "Enjoy!";
                break;

            case SystemLanguage.ChineseSimplified:
                HMDVRModeTexts[0].GetComponent<Text>().text = "用你的头玩360 VR内容！";
                HMDVRModeTexts[1].GetComponent<Text>().text = "您可以暂停或停止VR内容摇头两次。";
                HMDVRModeTexts[2].GetComponent<Text>().text = "磁传感器";
                HMDVRModeTexts[3].GetComponent<Text>().text = "您可以通过将光标定位在按钮上并使用磁性传感器或蓝牙控制器来点击按钮。";
                HMDVRModeTexts[4].GetComponent<Text>().text = "请享用!";
                touchVRModeTexts[0].GetComponent<Text>().text = "您可以通过拖动屏幕来查看虚拟空间。";
                touchVRModeTexts[1].GetComponent<Text>().text = "左控制器";
                touchVRModeTexts[2].GetComponent<Text>().text = "右按钮";
                touchVRModeTexts[3].GetComponent<Text>().text = "您可以使用左侧控制器移动或环视四周，然后选择使用右键。";
                touchVRModeTexts[4].GetComponent<Text>().text = "磁传感器";
                touchVRModeTexts[5].GetComponent<Text>().text = "它可以放大和缩小屏幕！\n(只有 Touch VR)";
                touchVRModeTexts[6].GetComponent<Text>().text = "请享用!";
                break;

            // Fallback for every language without its own case. It repeats the English strings, so
            // wording changes must be made in both places.
            default:
                HMDVRModeTexts[0].GetComponent<Text>().text = "Play 360 VR contents with your head!";
                HMDVRModeTexts[1].GetComponent<Text>().text = "You may pause or stop VR contents shaking your head twice.";
                HMDVRModeTexts[2].GetComponent<Text>().text = "Magnetic sensor";
                HMDVRModeTexts[3].GetComponent<Text>().text = "You can click buttons by positioning cursor on buttons\nand using magnetic sensor or bluetooth controller.";
                HMDVRModeTexts[4].GetComponent<Text>().text = "Enjoy!";
                touchVRModeTexts[0].GetComponent<Text>().text = "You may look around virtual space by dragging screen.";
                touchVRModeTexts[1].GetComponent<Text>().text = "Left controller";
                touchVRModeTexts[2].GetComponent<Text>().text = "Right button";
                touchVRModeTexts[3].GetComponent<Text>().text = "You can move or look around using left controller,\nand select using right button.";
                touchVRModeTexts[4].GetComponent<Text>().text = "Magnetic sensor";
                touchVRModeTexts[5].GetComponent<Text>().text = "It is available to zoom screen in and out!\n(on Touch VR only)";
                touchVRModeTexts[6].GetComponent<Text>().text = "Enjoy!";
                break;
        }
    }
}
