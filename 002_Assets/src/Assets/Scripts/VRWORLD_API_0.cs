/*
 * Plays an interactive slide content package from the app's persistent data folder. ParsingData
 * reads one data file, splits it into object, trigger and variable sections, and groups the object
 * and trigger records by slide. AwakeObjectData then builds a slide's models, videos, buttons and
 * lights under a fresh bundle and starts SlideInitialization for its SLIDE object.
 * SlideInitialization waits on the soundDownloadFinishCheck gate, runs the untimed triggers once
 * and polls the timed ones against video or slide time. Each trigger tests variables kept as
 * tagged text and calls FUNCTIONACTION, which dispatches named actions; actions that change
 * variables re-run the untimed triggers.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using RenderHeads.Media.AVProVideo;


public class VRWORLD_API_0 : MonoBehaviour
{
    /// <summary>
    /// Shared scene hub. It holds the content folder info, bundles, shaders, media player slots and
    /// UI that this class reads or replaces. Fields set on it here, such as OBJParent,
    /// SlideMediaPlayer and currentSlideNum, are visible to code outside this class.
    /// </summary>
    public Viewer_ObjectControl Viewer_ObjectControl;
    /// <summary>
    /// Raw text of the whole data file. ParsingData splits it on 'Å' into the object, trigger and
    /// variable sections, in that order.
    /// </summary>
    [HideInInspector]
    public string TextMap;
    [HideInInspector]
    public string TextMap_name;
    [HideInInspector]
    public string TextMap_OBJ;
    [HideInInspector]
    public string TextMap_TRIGGER;
    [HideInInspector]
    public string TextMap_VARIBLE;
    /// <summary>
    /// Live copy of the variable section. Variable_Change rewrites values inside this string and
    /// variable_Info reads from it. Variable_Reset copies TextMap_VARIBLE back over it when a slide
    /// starts.
    /// </summary>
    [HideInInspector]
    public string TextMap_VARIBLE_CLONE;
    /// <summary>
    /// Trigger records, one per '£'-separated entry of the trigger section. The indexes stored in
    /// DataOrder and variable_NotTime point into this array.
    /// </summary>
    [HideInInspector]
    public string[] TextMap_data;
    /// <summary>
    /// Trigger record indexes grouped by slide: DataOrder[k] holds the records of slide k+1, in
    /// file order.
    /// </summary>
    [HideInInspector]
    public List<List<int>> DataOrder = new List<List<int>>();
    [HideInInspector]
    public string[] TextMap_obj;
    public string[] TextMap_variable;
    /// <summary>
    /// Same grouping for object records. DataOrder_OBJ[k] lists the TextMap_obj indexes that
    /// AwakeObjectData builds for slide k+1.
    /// </summary>
    [HideInInspector]
    public List<List<int>> DataOrder_OBJ = new List<List<int>>();
    [HideInInspector]
    public List<string> variable;
    /// <summary>
    /// IF strings of the current slide's timed triggers (those whose IF contains TIME), in record
    /// order. waitTimeNum indexes the next one to wait for.
    /// </summary>
    [HideInInspector]
    public List<string> variable_Time = new List<string>();
    /// <summary>
    /// Record indexes of the current slide's untimed triggers. VARIABLECHECK_NOTTIME re-evaluates
    /// all of them whenever a variable may have changed.
    /// </summary>
    [HideInInspector]
    public List<int> variable_NotTime = new List<int>();
    public int SlideNum = 0;

    /// <summary>
    /// When true, SlideInitialization restores every variable to its parsed value. A SLIDEMOVE op
    /// of the form "n,false" clears it so values carry into the next slide, and it keeps that value
    /// until another SLIDEMOVE sets it.
    /// </summary>
    private bool resetVariable = true;
    private string folderPath;

    public MediaPlayer SlideMediaPlayer;
    /// <summary>
    /// OBJR is the slide object itself and OBJL the copy made as its child. ObjectAllOff never
    /// hides the world-bundle child whose name equals OBJR's.
    /// </summary>
    public GameObject OBJR;
    public GameObject OBJL;
    public GameObject OBJParent;
    /// <summary>
    /// Index into variable_Time of the next timed trigger to wait for. variable_Check_Time advances
    /// it by one each time that trigger's time is reached.
    /// </summary>
    private int waitTimeNum = 0;
    /// <summary>
    /// Set together with waitTimeNum in variable_Check_Time, so inside TimeAction both name the
    /// trigger that just fired.
    /// </summary>
    private int prevWaitTimeNum = 0;
    /// <summary>
    /// Times in seconds. VideoTime follows the slide video every 0.1 s. TotalTime and SlideTime
    /// count whole seconds through TimeUpdate; SlideTime restarts at 0 for each slide and drives
    /// image-slide timers.
    /// </summary>
    public float VideoTime, TotalTime, SlideTime;
    /// <summary>
    /// Throwaway out target for the float.TryParse calls; only whether parsing succeeds is used.
    /// </summary>
    private float floatChk;
    /// <summary>
    /// Tick counters for the four stages of the touch intro; each stage holds for 100 ticks before
    /// it cross-fades.
    /// </summary>
    int[] touchVRModeNum = new int[4] { 0, 0, 0, 0 };
    public GameObject[] touchVRModeImgs = new GameObject[4];
    int[] HMDVRModeNum = new int[4] { 0, 0, 0, 0 };
    public GameObject[] HMDVRModeImgs = new GameObject[4];
    /// <summary>
    /// Parent for subtitle image clones. The first SUBTITLE_IMG call creates it and later calls
    /// reuse it.
    /// </summary>
    GameObject subTitleBundle;
    int SubImgCount = 0;
    Color dissolveColor;
    /// <summary>
    /// Direction flag shared by the two dissolve coroutines. DissolveIn loops only while it is true
    /// and DissolveOut only while it is false, so starting one direction stops a running fade in
    /// the other at its next step.
    /// </summary>
    bool fadein;

    /// <summary>
    /// Gate for SlideInitialization, which waits while this is true. It opens (false) when there
    /// are no sounds, or when the last-started clip finishes loading. Each SLIDEMOVE or SLIDERESET
    /// also opens it right after starting a slide, and the released SlideInitialization closes it
    /// again.
    /// </summary>
    private bool soundDownloadFinishCheck = true;
    /// <summary>
    /// One AudioSource per sound file. The number after "AUD" in AUDIOPLAY and AUDIOSTOP keys
    /// indexes this list.
    /// </summary>
    public List<AudioSource> Audio = new List<AudioSource>();

    void Start()
    {
        // Polls StartUpdate every 0.01 s instead of parsing at once, because StartUpdate returns
        // early until the content info exists.
        InvokeRepeating("StartUpdate",0,0.01f);
        if (Viewer_ObjectControl.isTest)
        {
            gameObject.GetComponent<AudioListener>().enabled = true;
        }
    }

    void StartUpdate()
    {
        // Outside test mode, keeps waiting while no content info has been handed over.
        if (Viewer_ObjectControl.ContentsDataInfo == null && Viewer_ObjectControl.isTest == false)
        {
            return;
        }
        else
        {
            // Test mode parses the fixed test folder at once; otherwise parsing waits for a
            // non-empty folder path. Cancelling the poll first ensures ParsingData runs once from
            // here.
            if (Viewer_ObjectControl.isTest || !Viewer_ObjectControl.ContentsDataInfo.folderPath.Equals(string.Empty))
            {
                CancelInvoke("StartUpdate");
                ParsingData();
            }

        }
    }

    /// <summary>
    /// First stage of the touch intro. After 100 calls it moves 0.08 of alpha per call from image 0
    /// to image 1. If they start at 1 and 0, that takes 13 more calls (1 - 13 × 0.08 ≤ 0.01). The
    /// next stage is then scheduled the same way.
    /// </summary>
    private void TouchVRModeUpdate_0()
    {
        touchVRModeNum[0]++;
        if (touchVRModeNum[0] >= 100)
        {
            touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha <= 0.01 && touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_0");
                // Forces the outgoing image to exactly 0 so the float steps leave no faint
                // remnant.
                touchVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_1", 0, 0.01f);
            }
        }
    }
    private void TouchVRModeUpdate_1()
    {
        touchVRModeNum[1]++;
        if (touchVRModeNum[1] >= 100)
        {
            touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha <= 0.01 && touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_1");
                touchVRModeImgs[1].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_2", 0, 0.01f);
            }
        }
    }
    private void TouchVRModeUpdate_2()
    {
        touchVRModeNum[2]++;
        if (touchVRModeNum[2] >= 100)
        {
            touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha -= 0.08f;
            touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha <= 0.01 && touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_2");
                touchVRModeImgs[2].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_3", 0, 0.01f);
            }
        }
    }
    /// <summary>
    /// The last touch stage fades image 3 out with no incoming image and then starts parsing, so
    /// content loads only after the intro ends.
    /// </summary>
    private void TouchVRModeUpdate_3()
    {
        touchVRModeNum[3]++;
        if (touchVRModeNum[3] >= 100)
        {
            touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha -= 0.08f;
            if (touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha <= 0.01)
            {
                CancelInvoke("TouchVRModeUpdate_3");
                touchVRModeImgs[3].GetComponent<CanvasGroup>().alpha = 0;
                ParsingData();
            }
        }
    }

    /// <summary>
    /// HMD variant of the intro, using the same 100-tick hold and 0.08-per-call cross-fade on
    /// HMDVRModeImgs with its own counters.
    /// </summary>
    private void HMDVRModeUpdate_0()
    {
        HMDVRModeNum[0]++;
        if (HMDVRModeNum[0] >= 100)
        {
            HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha <= 0.01 && HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_0");
                HMDVRModeImgs[0].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_1", 0, 0.01f);
            }
        }
    }
    private void HMDVRModeUpdate_1()
    {
        HMDVRModeNum[1]++;
        if (HMDVRModeNum[1] >= 100)
        {
            HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha <= 0.01 && HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_1");
                HMDVRModeImgs[1].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_2", 0, 0.01f);
            }
        }
    }
    private void HMDVRModeUpdate_2()
    {
        HMDVRModeNum[2]++;
        if (HMDVRModeNum[2] >= 100)
        {
            HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha <= 0.01 && HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_2");
                HMDVRModeImgs[2].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_3", 0, 0.01f);
            }
        }
    }
    private void HMDVRModeUpdate_3()
    {
        HMDVRModeNum[3]++;
        if (HMDVRModeNum[3] >= 100)
        {
            HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha -= 0.08f;
            HMDVRModeImgs[4].GetComponent<CanvasGroup>().alpha += 0.08f;
            if (HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha <= 0.01 && HMDVRModeImgs[4].GetComponent<CanvasGroup>().alpha >= 0.99)
            {
                CancelInvoke("TouchVRModeUpdate_3");
                HMDVRModeImgs[3].GetComponent<CanvasGroup>().alpha = 0;
                InvokeRepeating("TouchVRModeUpdate_4", 0, 0.01f);
                ParsingData();
            }
        }
    }

    /// <summary>
    /// Loads the data file and routes by content type: a local video file, the cinema scene, or
    /// slide data. Slide data is parsed into sections, grouped by slide and used to build slide 1.
    /// </summary>
    void ParsingData()
    {

        if (Viewer_ObjectControl.isTest)
        {
            folderPath = "/VRWorld";
        }
        else
        {
            // Copies the folder path before destroying its holder. Destroy takes effect at the end
            // of the frame, so AwakeSoundClip, called later in this method, can still read
            // ContentsDataInfo.folderPath.
            folderPath = Viewer_ObjectControl.ContentsDataInfo.folderPath;
            Destroy(Viewer_ObjectControl.ContentsDataInfo.gameObject);
        }

        variable = new List<String>();

        // Packaged content carries the .vrworld suffix on its files while test content uses plain
        // names. The same suffix rule repeats for every object, video and texture path below.
        if (Viewer_ObjectControl.isTest)
            TextMap = File.ReadAllText((Application.persistentDataPath + folderPath + "/DataFile/VRWORLD_data.txt"));
        else
            TextMap = File.ReadAllText((Application.persistentDataPath + folderPath + "/DataFile/VRWORLD_data.txt.vrworld"));

        // Content types are recognised by a marker anywhere in the text, so a local-video marker
        // wins if both markers appear.
        if (TextMap.Contains("CONTENTSTYPE :: VIEWER_LOCALFILE"))
        {
            Debug.Log("내파일");
            Viewer_ObjectControl.isPlayerBarActive = true;
            Viewer_ObjectControl.LocalFileBundle.SetActive(true);
            Viewer_ObjectControl.ActiveButtonPanel1.SetActive(true);
            Viewer_ObjectControl.ActiveButtonPanel2.SetActive(false);
            Viewer_ObjectControl.LocalFileActiveButton.SetActive(true);
            Viewer_ObjectControl.PlayerActiveButton.SetActive(true);
            Viewer_ObjectControl.PlayerParent.SetActive(true);
            // 내 영상: 콘텐츠의 Video 폴더의 첫 파일을 슬라이드 플레이어로 튼다 (영화관의 MovieManager처럼)
            Viewer_ObjectControl.SlideMediaPlayer = Viewer_ObjectControl.LocalFileBundle.AddComponent<MediaPlayer>();
            // Plays the first entry that Directory.GetFiles returns from the Video folder. The
            // folder must hold at least one file or the index throws.
            Viewer_ObjectControl.SlideMediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, Directory.GetFiles(Application.persistentDataPath + folderPath + "/Video")[0], true);
        }
        else if (TextMap.Contains("CONTENTSTYPE :: CINEMA_LOCALFILE"))
        {
            Debug.Log("영화관");
            SceneManager.LoadScene("cinema");
            AutoFade.LoadLevel("cinema", 0, 0.3f, Color.black);
            Save.SaveBool("isMyFile", true);
        }
        else
        {
            // The three sections come from splitting on 'Å', and each section splits into records
            // on '£'. A file with fewer than three 'Å'-separated parts throws here.
            TextMap_OBJ = TextMap.Split('Å')[0];
            TextMap_TRIGGER = TextMap.Split('Å')[1];
            TextMap_VARIBLE = TextMap_VARIBLE_CLONE = TextMap.Split('Å')[2];

            TextMap_data = TextMap_TRIGGER.Split('£');
            TextMap_obj = TextMap_OBJ.Split('£');
            // Built from the object section, so it holds the same records as TextMap_obj.
            TextMap_variable = TextMap_OBJ.Split('£');

            // Sound loading starts before slide 1 is built. The first SlideInitialization waits on
            // soundDownloadFinishCheck until the sounds are loaded.
            AwakeSoundClip();
            int i = 0;
            DataOrder.Add(new List<int>());

            // Groups consecutive records by their SN field. A record whose SN equals the current
            // group's slide number joins that group; any other value opens the next group.
            // Example: SN values 1,1,2,2,2,3 give [[0,1],[2,3,4],[5]]. Records must be sorted and
            // numbered from 1 with no gaps, because the group position, not the SN value, decides
            // the slide. A missing SN makes int.Parse throw.
            for (int j = 0; j < TextMap_data.Length; j++)
            {
                if (int.Parse(ReadData_value(j, "SN")).Equals(i + 1))
                {
                    DataOrder[i].Add(j);
                }
                else
                {
                    DataOrder.Add(new List<int>());
                    i++;
                    DataOrder[i].Add(j);
                }
            }
            i = 0;
            DataOrder_OBJ.Add(new List<int>());
            // Same grouping for object records into DataOrder_OBJ.
            for (int j = 0; j < TextMap_obj.Length; j++)
            {

                if (int.Parse(ReadData_OBJ(j, "SN")).Equals(i + 1))
                {
                    DataOrder_OBJ[i].Add(j);
                }
                else
                {
                    DataOrder_OBJ.Add(new List<int>());
                    i++;
                    DataOrder_OBJ[i].Add(j);
                }
            }
            // Slide numbers in the data and in SLIDEMOVE ops are 1-based; AwakeObjectData converts
            // them to the list index.
            StartCoroutine(AwakeObjectData(1));

            // Starts the second counters once, for the lifetime of this component.
            CheckTimeData();
        }
    }

    /// <summary>
    /// Rebuilds the scene for one slide. It replaces the world and head bundles and creates each
    /// object record's model, then places it and sets up its material and role (video, button,
    /// slide or collider). Last, it loads textures and runs the untimed triggers. It yields while
    /// an FBX import is pending, so callers go on before the slide is complete when FBX models are
    /// present.
    /// </summary>
    IEnumerator AwakeObjectData(int SN)
    {
        if (OBJParent != null)
        {
            // Destroying the old bundle removes every object, light and clone of the previous
            // slide at once.
            Destroy(OBJParent);
        }

        SN--;
        OBJParent = new GameObject();
        OBJParent.name = "OBJBundle";
        OBJParent.transform.parent = gameObject.transform;
        // Published so that lookups through the hub, such as PICKUP and PUTDOWN, resolve into this
        // slide's bundle.
        Viewer_ObjectControl.OBJParent = OBJParent.transform;

        // Reset here, then set below if any object of the slide has TYPE MAP.
        Viewer_ObjectControl.ShakeMyHead.isGameContents = false;

        if (Viewer_ObjectControl.OBJParent_Head != null)
        {
            Destroy(Viewer_ObjectControl.OBJParent_Head.gameObject);
        }

        // The head bundle follows the viewer's head with an identity local transform. Picked-up
        // objects are reparented here, and the next slide removes them with it.
        GameObject OBJParent_Head = new GameObject();
        OBJParent_Head.name = "OBJBundle_head";
        OBJParent_Head.transform.parent = Viewer_ObjectControl.Head;
        OBJParent_Head.transform.localPosition = Vector3.zero;
        OBJParent_Head.transform.localEulerAngles = Vector3.zero;
        OBJParent_Head.transform.localScale = Vector3.one;
        Viewer_ObjectControl.OBJParent_Head = OBJParent_Head.transform;

        Debug.Log(TextMap_variable);

        for (int i = 0; i < DataOrder_OBJ[SN].Count; i++)
        {
            int objNum = DataOrder_OBJ[SN][i];
            Viewer_ObjectControl.ShakeMyHead.isGameContents = Viewer_ObjectControl.ShakeMyHead.isGameContents || ReadData_OBJ(objNum, "TYPE").Equals("MAP");
            GameObject OBJ;
            Transform OBJTransform;

            // Any OBJ value containing ".fbx" goes through the FBX importer, which delivers the
            // model under FBX_temp instead of returning it.
            if (ReadData_OBJ(objNum, "OBJ").Contains(".fbx")) //FBX 추가 시작
            {
                FBXLoad(ReadData_OBJ(objNum, "OBJ"));

                // cantLoad works as a busy flag: the importer is expected to clear it when the
                // model is ready. Setting it back to true right after makes the next FBX object
                // wait for its own import.
                while (Viewer_ObjectControl.cantLoad)
                    yield return new WaitForSeconds(0.2f);
                Viewer_ObjectControl.cantLoad = true;

                // For FBX, OBJ is the model's first child while OBJTransform is its parent. The
                // name and placement go on the parent, and the components added later go on the
                // child, which is why OBJ_SHOWHIDE looks in the first child for ObjectCtrl.
                OBJ = Viewer_ObjectControl.FBX_temp.transform.GetChild(0).gameObject;

                GameObject realOBJ = OBJ.transform.parent.gameObject;
                // Non-slide FBX roots start hidden; the SLIDE root stays active.
                if (!ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                    realOBJ.SetActive(false);

                OBJTransform = OBJ.transform.parent;
                OBJTransform.name = ReadData_OBJ(objNum, "NAME");

                OBJ_AnimationControl anim = OBJTransform.gameObject.AddComponent<OBJ_AnimationControl>();
                if (ReadData_OBJ(objNum, "ANIM") != null)
                {
                    // ANIM holds animation entries separated by 'Ұ'.
                    anim.animaionInfo = ReadData_OBJ(objNum, "ANIM").Split('Ұ');
                }
            }
            //FBX 추가 끝
            else
            {
                // Known ZALSAVEL_ names load prefabs from Resources. An unknown ZALSAVEL_ name
                // falls back to loading a mesh file of that name, like a plain object.
                if (ReadData_OBJ(objNum, "OBJ").Contains("ZALSAVEL_"))//Zalsavel 경우 아래에섬 추가
                {
                    switch (ReadData_OBJ(objNum, "OBJ"))
                    {
                        case "ZALSAVEL_DOOR":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/DOOR")) as GameObject;
                            break;
                        case "ZALSAVEL_LAND":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/LAND")) as GameObject;
                            break;
                        case "ZALSAVEL_CRYSTAL":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/CRYSTAL")) as GameObject;
                            break;
                        case "ZALSAVEL_CRYSTALS":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/CRYSTALS")) as GameObject;
                            break;
                        case "ZALSAVEL_CRYSTAL_HINT":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/CRYSTAL_HINT")) as GameObject;
                            break;
                        // Both key names load the same KEY prefab.
                        case "ZALSAVEL_KEY1":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/KEY")) as GameObject;
                            break;
                        case "ZALSAVEL_KEY2":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/KEY")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOOR1":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOOR1")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOOR2":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOOR2")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOOR3":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOOR3")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOOR4":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOOR4")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOOR5":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOOR5")) as GameObject;
                            break;
                        case "ZALSAVEL_STONE_DOORFLOOR":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STONE_DOORFLOOR")) as GameObject;
                            break;
                        case "ZALSAVEL_ROOM":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/ROOM")) as GameObject;
                            break;
                        case "ZALSAVEL_GEAR_BIG":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/GEAR_BIG")) as GameObject;
                            break;
                        case "ZALSAVEL_GEAR_SMALL":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/GEAR_SMALL")) as GameObject;
                            break;
                        case "ZALSAVEL_GEAR_MIDDLE":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/GEAR_MIDDLE")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECEPLATE":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECEPLATE")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_KYU":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_KYU")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_JANG":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_JANG")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_KACK":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_KACK")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_HEE":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_HEE")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_JEONG":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_JEONG")) as GameObject;
                            break;
                        case "ZALSAVEL_PIECE_DANG":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/PIECE_DANG")) as GameObject;
                            break;
                        case "ZALSAVEL_STEEL1":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STEEL1")) as GameObject;
                            break;
                        case "ZALSAVEL_STEEL2":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/STEEL2")) as GameObject;
                            break;
                        case "ZALSAVEL_SHELVES":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/SHELVES")) as GameObject;
                            break;
                        case "ZALSAVEL_SHELVESANIM":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/SHELVESANIM")) as GameObject;
                            break;
                        case "ZALSAVEL_LIGHTS":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/LIGHTS")) as GameObject;
                            break;
                        case "ZALSAVEL_LIGHT":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/LIGHT")) as GameObject;
                            break;
                        case "ZALSAVEL_FISHINGLOD":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISHINGLOD")) as GameObject;
                            break;
                        case "ZALSAVEL_FISH1":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISH1")) as GameObject;
                            break;
                        case "ZALSAVEL_FISH2":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISH2")) as GameObject;
                            break;
                        case "ZALSAVEL_FISH3":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISH3")) as GameObject;
                            break;
                        case "ZALSAVEL_FISH4":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISH4")) as GameObject;
                            break;
                        case "ZALSAVEL_FISH5":
                            OBJ = Instantiate(Resources.Load("Zalsavel/Object/FISH5")) as GameObject;
                            break;
                        default:
                            OBJ = new GameObject();
                            if (Viewer_ObjectControl.isTest)
                                OBJLoad(ReadData_OBJ(objNum, "OBJ"), OBJ);
                            else
                                OBJLoad(ReadData_OBJ(objNum, "OBJ") + ".vrworld", OBJ);
                            break;
                    }
                }
                else
                {
                    // Plain objects are empty GameObjects that OBJLoad fills with a mesh from the
                    // Object folder.
                    OBJ = new GameObject();
                    if (Viewer_ObjectControl.isTest)
                        OBJLoad(ReadData_OBJ(objNum, "OBJ"), OBJ);
                    else
                        OBJLoad(ReadData_OBJ(objNum, "OBJ") + ".vrworld", OBJ);
                }

                // Only non-FBX objects are parented to the world bundle here.
                OBJ.transform.parent = OBJParent.transform;
                OBJ.name = ReadData_OBJ(objNum, "NAME");
                OBJTransform = OBJ.transform;
            } //else 끝

            string objTransform;

            // POS, ROT and SCA are "x,y,z" text applied in the parent's local space. Example:
            // "0,1.5,-2" puts the object 1.5 up and 2 back from its parent's origin.
            objTransform = ReadData_OBJ(objNum, "POS");
            OBJTransform.localPosition = new Vector3(float.Parse(objTransform.Split(',')[0]), float.Parse(objTransform.Split(',')[1]), float.Parse(objTransform.Split(',')[2]));
            objTransform = ReadData_OBJ(objNum, "ROT");
            OBJTransform.localEulerAngles = new Vector3(float.Parse(objTransform.Split(',')[0]), float.Parse(objTransform.Split(',')[1]), float.Parse(objTransform.Split(',')[2]));
            objTransform = ReadData_OBJ(objNum, "SCA");
            OBJTransform.localScale = new Vector3(float.Parse(objTransform.Split(',')[0]), float.Parse(objTransform.Split(',')[1]), float.Parse(objTransform.Split(',')[2]));

            Renderer rend;
            // Prefabs keep their own materials. The Renderer is found by walking down first
            // children and stopping at a leaf, so rend is null if that chain has none.
            if (ReadData_OBJ(objNum, "OBJ").Contains("ZALSAVEL_"))
            {
                Transform tr = OBJ.transform;
                for (; tr.childCount != 0; tr = tr.GetChild(0))
                {
                    if (tr.GetComponent<Renderer>() != null)
                    {
                        break;
                    }
                }
                rend = tr.GetComponent<Renderer>();
            }
            else
            {
                // Loaded meshes get a fresh material using the shader named by SHADER; unknown
                // names use the default shader.
                rend = OBJ.GetComponent<Renderer>();
                rend.material = new Material(OBJShader(ReadData_OBJ(objNum, "SHADER")));
            }
            string textureName = ReadData_OBJ(objNum, "TEXTURE");
            string output = string.Empty;
            // TEXTURE may be "name€output". The part after '€' is the video output setting: it is
            // recorded on the hub for SLIDE objects and passed to SetOutput below.
            if (textureName.Contains("€"))
            {
                textureName = ReadData_OBJ(objNum, "TEXTURE").Split('€')[0];
                output = ReadData_OBJ(objNum, "TEXTURE").Split('€')[1];
                if (ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                {
                    Viewer_ObjectControl.SlideVideoOutput = output;
                }
            }

            // && binds tighter than ||, so every VIDEO object takes this branch. A SLIDE object
            // takes it only when its texture name looks like a video file or stream.
            if (ReadData_OBJ(objNum, "TYPE").Equals("VIDEO") || ReadData_OBJ(objNum, "TYPE").Equals("SLIDE") && (
                textureName.Contains(".mp4") || textureName.Contains(".wemb") || textureName.Contains(".mov") || textureName.Contains("videostream")))
            {
                if (ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                {
                    // The L copy is cloned before the MediaPlayer is added, so only the original
                    // owns a player. The copy gets its own ApplyToMaterial, fed from that same
                    // player, below.
                    OBJL = Instantiate(OBJ, OBJ.transform);
                    OBJL.name = OBJ.name + "L";
                }
                MediaPlayer mediaPlayer = OBJ.AddComponent<MediaPlayer>();
                ApplyToMaterial applyToMat = OBJ.AddComponent<ApplyToMaterial>();
                applyToMat._defaultTexture = Resources.Load<Texture2D>("Objects_Texture/Black");
                applyToMat._material = OBJ.GetComponent<MeshRenderer>().material;
                applyToMat._media = mediaPlayer;

                // Each video object overwrites the slide player, here and on the hub. With several
                // video objects, the last one built is the one SlideInitialization plays and the
                // timers read.
                SlideMediaPlayer = mediaPlayer;
                Viewer_ObjectControl.SlideMediaPlayer = mediaPlayer;
                Viewer_ObjectControl.SlideBasedOnVideo = true;

                // Streams and URLs are opened as given; local names are resolved in the Video
                // folder.
                if (textureName.Contains("videostream") || textureName.Contains("http"))
                {
                    mediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, textureName, true);
                }
                else if (Viewer_ObjectControl.isTest)
                {
                    mediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, Application.persistentDataPath + folderPath + "/Video/" + textureName, true);
                }
                else
                {
                    mediaPlayer.OpenVideoFromFile(MediaPlayer.FileLocation.AbsolutePathOrURL, Application.persistentDataPath + folderPath + "/Video/" + textureName + ".vrworld", true);
                }
                if (ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                {
                    // Layers 9 and 10 separate the copy from the original. The copy sits at the
                    // original's pivot with its rotation, scaled by 1.1.
                    OBJR = OBJ;
                    OBJL.layer = 9;
                    OBJR.layer = 10;
                    OBJL.transform.localScale = Vector3.one * 1.1f;
                    OBJL.transform.localEulerAngles = Vector3.zero;
                    OBJL.transform.localPosition = Vector3.zero;
                    Viewer_ObjectControl.OBJR = OBJR.GetComponent<MeshRenderer>();
                    Viewer_ObjectControl.OBJL = OBJL.GetComponent<MeshRenderer>();
                    // Gives the copy rend's material; the second ApplyToMaterial then writes video
                    // frames into the copy's own material.
                    OBJL.GetComponent<Renderer>().material = rend.material;

                    ApplyToMaterial applyToMat2 = OBJL.AddComponent<ApplyToMaterial>();
                    applyToMat2._defaultTexture = Resources.Load<Texture2D>("Objects_Texture/Black");
                    applyToMat2._material = OBJL.GetComponent<MeshRenderer>().material;
                    applyToMat2._media = mediaPlayer;

                    // Starting a coroutine runs it up to its first yield at once. So
                    // SlideInitialization hides the objects built so far and clears the trigger
                    // lists before the rest of this slide exists. OBJR must already be set here,
                    // because ObjectAllOff compares names with it.
                    StartCoroutine(SlideInitialization(SN, "V", textureName));
                    Viewer_ObjectControl.VideoStateControl.SetOutput(output, OBJL.GetComponent<MeshRenderer>().material, OBJR.GetComponent<MeshRenderer>().material);
                    // LAYER becomes the material's render queue, which orders how transparent
                    // materials are drawn.
                    OBJL.GetComponent<Renderer>().material.renderQueue = int.Parse(ReadData_OBJ(objNum, "LAYER"));
                }
            }
            else if (ReadData_OBJ(objNum, "TYPE").Equals("BUTTON"))
            {
                // Buttons need a trigger collider. A MeshCollider is added unless a mesh or box
                // collider already exists, and it takes the skinned mesh when the object has no
                // static mesh.
                if (OBJ.GetComponent<MeshCollider>() == null && OBJ.GetComponent<BoxCollider>() == null)
                {
                    MeshCollider meshCollider = OBJ.AddComponent<MeshCollider>();
                    if (meshCollider.sharedMesh == null && OBJ.GetComponent<SkinnedMeshRenderer>() != null)
                    {
                        meshCollider.sharedMesh = OBJ.GetComponent<SkinnedMeshRenderer>().sharedMesh;
                    }
                    // Unity accepts a MeshCollider as a trigger only when it is convex.
                    meshCollider.convex = true;
                    meshCollider.isTrigger = true;
                }
                LookButton LookButton = OBJ.AddComponent<LookButton>();
                LookButton.VRWORLD_API_VersionControl = Viewer_ObjectControl.VRWORLD_API_VersionControl;
                LookButton.CursorFront = gameObject.GetComponent<CursorFront>();
            }
            else if (ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
            {
                // Image slide: marks the slide as not video-based, so image timers measured by
                // SlideTime are used.
                Viewer_ObjectControl.SlideBasedOnVideo = false;
                OBJL = Instantiate(OBJ, OBJ.transform);
                OBJL.name = OBJ.name + "L";
                OBJR = OBJ;
                OBJL.layer = 9;
                OBJR.layer = 10;
                // Same order rule as for a video slide: OBJR is set before SlideInitialization
                // runs its first part.
                StartCoroutine(SlideInitialization(SN, "I", textureName));
                OBJL.transform.localScale = Vector3.one * 1.1f;
                OBJL.transform.localEulerAngles = Vector3.zero;
                OBJL.transform.localPosition = Vector3.zero;
                Viewer_ObjectControl.VideoStateControl.SetOutput(output, OBJL.GetComponent<MeshRenderer>().material, OBJR.GetComponent<MeshRenderer>().material);
                OBJL.GetComponent<Renderer>().material.renderQueue = int.Parse(ReadData_OBJ(objNum, "LAYER"));
            }
            else if (ReadData_OBJ(objNum, "TYPE").Equals("COLLIDER"))
            {
                // Collider objects get physics: a Rigidbody plus a convex MeshCollider, since
                // Unity needs convex mesh colliders on non-kinematic bodies.
                OBJ.AddComponent<Rigidbody>();
                OBJ.AddComponent<MeshCollider>().convex = true;
            }
            // Every object gets an ObjectCtrl configured from FADE; OBJ_SHOWHIDE drives its fades.
            OBJ.AddComponent<ObjectCtrl>();
            OBJ.GetComponent<ObjectCtrl>().ConversionSet(ReadData_OBJ(objNum, "FADE"));
            // Prefab materials keep their own render queue.
            if (!ReadData_OBJ(objNum, "OBJ").Contains("ZALSAVEL"))
            {
                rend.material.renderQueue = int.Parse(ReadData_OBJ(objNum, "LAYER"));
            }
            // Every object except the slide starts hidden, and triggers show them.
            if (!ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                OBJ.SetActive(false);
        }
        // Texture pass over the world bundle's children. It pairs child i with object record i of
        // the slide, so it relies on the children being in record order. Video, stream, URL and
        // empty textures are skipped because they need no image file.
        for (int i = 0; i < OBJParent.transform.childCount; i++)
        {
            int objNum = DataOrder_OBJ[SN][i];
            if (ReadData_OBJ(objNum, "TEXTURE").Contains(".mp4") || ReadData_OBJ(objNum, "TEXTURE").Contains(".wemb") ||
                ReadData_OBJ(objNum, "TEXTURE").Contains(".mov") || ReadData_OBJ(objNum, "TEXTURE").Contains("videostream") ||
                ReadData_OBJ(objNum, "TEXTURE").Contains("http") || ReadData_OBJ(objNum, "TEXTURE").Equals(string.Empty))
            {

            }
            else
            {
                if (ReadData_OBJ(objNum, "TYPE").Equals("SLIDE"))
                {
                    // Slide images load twice, once into each of OBJR and OBJL, so each copy gets
                    // its own texture.
                    StartCoroutine(OBJTextureLoad(ReadData_OBJ(objNum, "TEXTURE"), ReadData_OBJ(objNum, "SHADER"), OBJR.GetComponent<MeshRenderer>()));
                    StartCoroutine(OBJTextureLoad(ReadData_OBJ(objNum, "TEXTURE"), ReadData_OBJ(objNum, "SHADER"), OBJL.GetComponent<MeshRenderer>()));
                }
                else
                {
                    // Same first-child walk as above to find the renderer.
                    Renderer rend;
                    Transform tr = OBJParent.transform.GetChild(i);
                    for (; tr.childCount != 0; tr = tr.GetChild(0))
                    {
                        if (tr.GetComponent<Renderer>() != null)
                        {
                            break;
                        }
                    }
                    rend = tr.GetComponent<Renderer>();

                    StartCoroutine(OBJTextureLoad(ReadData_OBJ(objNum, "TEXTURE"), ReadData_OBJ(objNum, "SHADER"), rend));
                }
            }
        }
        // Runs the slide's untimed triggers now that the objects exist. If SlideInitialization is
        // still waiting on the sound gate, its lists were just cleared and this pass finds
        // nothing; SlideInitialization fills and runs them itself once released.
        VARIABLECHECK_NOTTIME();
    }

    /// <summary>
    /// Resets per-slide state and runs the slide's trigger program. It stops timers, buttons, audio
    /// and objects, clears the trigger lists and waits for the sound gate. It then splits the
    /// slide's triggers into timed and untimed, starts the matching timer poller and runs each
    /// untimed trigger once; for a video slide it also starts playback. slideNum is the 0-based
    /// DataOrder index and slideType is "V" or "I".
    /// </summary>
    public IEnumerator SlideInitialization(int slideNum, string slideType, string contentsName)
    {

        // Remembered so SLIDERESET can rerun this slide and TimedTriggerIndex knows which slide's
        // records to scan.
        Viewer_ObjectControl.currentSlideNum = slideNum;
        Viewer_ObjectControl.currentType = slideType;
        Viewer_ObjectControl.currentTexture = contentsName;

        CancelInvoke("SlideTimeCheckUpdate");
        CancelInvoke("TimeCheckUpdate");

        ButtonReset();
        if (OBJParent.transform != null)
            ObjectAllOff();

        // Image-slide timers start from 0 on each slide.
        SlideTime = 0;
        AUDIOALLSTOP();
        CancelInvoke("DissolveOut");
        CancelInvoke("DissolveIn");
        waitTimeNum = 0;

        variable.Clear();
        variable_Time.Clear();
        variable_NotTime.Clear();

        if (resetVariable)
        {
            Variable_Reset();
        }

        // Waits in 0.1 s steps while the gate is closed, then closes it again so the next slide
        // start waits for its own release.
        while (soundDownloadFinishCheck)
        {
            yield return new WaitForSeconds(0.1f);
        }

        soundDownloadFinishCheck = true;

        // Triggers whose IF contains TIME are kept by their IF text for the time pollers; the rest
        // are kept by record index.
        for (int i = 0; i < DataOrder[slideNum].Count; i++)
        {
            if (ReadData_value(DataOrder[slideNum][i], "IF").Contains("TIME"))
            {
                variable_Time.Add(ReadData_value(DataOrder[slideNum][i], "IF"));
            }
            else
            {
                variable_NotTime.Add(DataOrder[slideNum][i]);
            }
        }

        // With no timed triggers, no poller starts.
        if (variable_Time.Count > 0)
        {
            if (slideType.Equals("V"))
            {
                InvokeRepeating("TimeCheckUpdate", 0, 0.1f);
            }
            else if (slideType.Equals("I"))
            {
                InvokeRepeating("SlideTimeCheckUpdate", 0, 0.1f);
            }
        }

        for (int i = 0; i < variable_NotTime.Count; i++)
        {
            int index = variable_NotTime[i];
            if (variable_Check(ReadData_value(index, "IF")))
            {
                FUNCTIONACTION(ReadData_value(index, "TRUE_FUNCTION"), ReadData_value(index, "op"));
            }
            else
            {
                FUNCTIONACTION(ReadData_value(index, "FALSE_FUNCTION"), ReadData_value(index, "nop"));
            }
        }
        // Video playback starts only after the untimed triggers have run, so their actions apply
        // before any trigger time is checked.
        if (slideType.Equals("V"))
        {
            SlideMediaPlayer.Play();
        }
    }

    /// <summary>
    /// Every 0.1 s, checks whether the next timed trigger's time has passed in the video. Once all
    /// have fired, the poller stops itself.
    /// </summary>
    void TimeCheckUpdate()
    {
        if (variable_Check_Time(waitTimeNum, "V"))
        {
            TimeAction();
        }

        if (variable_Time.Count.Equals(waitTimeNum))
        {
            CancelInvoke("TimeCheckUpdate");
        }

    }
    /// <summary>
    /// Image-slide version, measuring time with SlideTime.
    /// </summary>
    void SlideTimeCheckUpdate()
    {
        if (variable_Check_Time(waitTimeNum, "S"))
        {
            TimeAction();
        }

        if (variable_Time.Count.Equals(waitTimeNum))
        {
            CancelInvoke("SlideTimeCheckUpdate");
        }
    }

    /// <summary>
    /// Runs the actions of the timed trigger that just fired. variable_Check_Time has already
    /// advanced waitTimeNum, so waitTimeNum - 1 is that trigger's position. A SLIDEMOVE in the TRUE
    /// or FALSE slot runs alone. Otherwise the TRUE action runs, then the FALSE action for
    /// prevWaitTimeNum - 1, which equals waitTimeNum - 1 at this point.
    /// </summary>
    void TimeAction()
    {
        if (ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "TRUE_FUNCTION").Equals("SLIDEMOVE"))
        {
            FUNCTIONACTION("SLIDEMOVE", ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "op"));
        }
        else if (ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "FALSE_FUNCTION").Equals("SLIDEMOVE"))
        {
            FUNCTIONACTION("SLIDEMOVE", ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "nop"));
        }
        else
        {
            FUNCTIONACTION(ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "TRUE_FUNCTION"), ReadData_value(TimedTriggerIndex(waitTimeNum - 1), "op"));
            FUNCTIONACTION(ReadData_value(TimedTriggerIndex(prevWaitTimeNum - 1), "FALSE_FUNCTION"), ReadData_value(TimedTriggerIndex(prevWaitTimeNum - 1), "nop"));
        }
    }

    /// <summary>
    /// Maps the n-th (0-based) timed trigger of the current slide to its record index. It counts
    /// TIME records in DataOrder order, the same order used to build variable_Time. The
    /// post-decrement tests n before lowering it: with records [4,5,6] where 4 and 6 are timed, n =
    /// 1 skips 4 and returns 6. Returns -1 when there are fewer timed records.
    /// </summary>
    private int TimedTriggerIndex(int n)
    {
        List<int> order = DataOrder[Viewer_ObjectControl.currentSlideNum];
        for (int i = 0; i < order.Count; i++)
        {
            if (ReadData_value(order[i], "IF").Contains("TIME") && n-- == 0)
                return order[i];
        }
        return -1;
    }
    /// <summary>
    /// Hides every world-bundle child except the one named like OBJR; head-bundle objects are left
    /// alone.
    /// </summary>
    public void ObjectAllOff()
    {
        if (OBJParent == null)
            return;
        for (int i = 0; i < OBJParent.transform.childCount; i++)
        {
            if (!OBJParent.transform.GetChild(i).name.Equals(OBJR.name))
            {
                OBJParent.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Realigns the video timers after a seek. time is in milliseconds, and the next trigger to
    /// wait for becomes the first whose time is at or after it, so earlier triggers are skipped.
    /// Example: trigger times 1000, 3000, 5000 and time "2500" give waitTimeNum 1. With none left,
    /// the poller stays stopped.
    /// </summary>
    void TimeCheck(string time)
    {
        Viewer_ObjectControl.PlayControl.Play();
        CancelInvoke("TimeCheckUpdate");
        VideoTime = float.Parse(time) * 0.001f;
        int isInvoke = -1;
        for (int i = 0; i < variable_Time.Count; i++)
        {
            // The trigger time is the third comma field of the IF's first 'Ұ' segment, read the
            // same way as in variable_Check_Time.
            if (float.Parse(variable_Time[i].Split('Ұ')[0].Split(',')[2]) >= float.Parse(time))
            {
                waitTimeNum = isInvoke = i;
                break;
            }
        }
        if (!isInvoke.Equals(-1))
        {
            InvokeRepeating("TimeCheckUpdate", 0, 0.1f);
        }
    }

    /// <summary>
    /// Same realignment for image slides. It also moves SlideTime, which TimeUpdate then advances
    /// in whole seconds.
    /// </summary>
    void SlideTimeCheck(string time)
    {
        CancelInvoke("SlideTimeCheckUpdate");
        SlideTime = float.Parse(time) * 0.001f;
        int isInvoke = -1;
        for (int i = 0; i < variable_Time.Count; i++)
        {
            if (float.Parse(variable_Time[i].Split('Ұ')[0].Split(',')[2]) >= float.Parse(time))
            {
                waitTimeNum = isInvoke = i;
                break;
            }
        }
        if (!isInvoke.Equals(-1))
        {
            InvokeRepeating("SlideTimeCheckUpdate", 0, 0.1f);
        }
    }


    /// <summary>
    /// Re-evaluates every untimed trigger of the slide and runs its TRUE or FALSE action. Actions
    /// that change a variable call this again from inside FUNCTIONACTION, so evaluation nests while
    /// the outer loop is still running.
    /// </summary>
    public void VARIABLECHECK_NOTTIME()
    {
        for (int i = 0; i < variable_NotTime.Count; i++)
        {
            int index = variable_NotTime[i];
            if (variable_Check(ReadData_value(index, "IF")))
            {
                FUNCTIONACTION(ReadData_value(index, "TRUE_FUNCTION"), ReadData_value(index, "op"));
            }
            else
            {
                FUNCTIONACTION(ReadData_value(index, "FALSE_FUNCTION"), ReadData_value(index, "nop"));
            }
        }
    }

    /// <summary>
    /// Evaluates the timed list through variable_Check_Time, which also advances waitTimeNum for
    /// any trigger it finds due.
    /// </summary>
    public void VARIABLECHECK_TIME(string type)
    {
        for (int i = 0; i < variable_Time.Count; i++)
        {
            if (variable_Check_Time(i, type))
            {
                FUNCTIONACTION(ReadData_value(i, "TRUE_FUNCTION"), ReadData_value(i, "op"));
            }
            else
            {
                FUNCTIONACTION(ReadData_value(i, "FALSE_FUNCTION"), ReadData_value(i, "nop"));
            }
        }
    }

    /// <summary>
    /// Executes one named action; each action parses op in its own format. Names not listed do
    /// nothing.
    /// </summary>
    public void FUNCTIONACTION(string func, string op)
    {

        // Arithmetic ops are "X1,X2,N[,recheck]". With three fields the untimed triggers are
        // rechecked; a fourth field rechecks when it is empty or "true" and skips on "false".
        if (func.Equals("ADD") || func.Equals("SUB") || func.Equals("MULTIPLY") || func.Equals("DIVIDE"))
        {
            FUNCTION_CALCULATION(func, op.Split(',')[0], op.Split(',')[1], op.Split(',')[2]);
            if (op.Split(',').Length.Equals(3))
            {
                VARIABLECHECK_NOTTIME();
            }
            else if (op.Split(',').Length > 3)
            {
                if (op.Split(',')[3].Equals(string.Empty) || bool.Parse(op.Split(',')[3]))
                {
                    VARIABLECHECK_NOTTIME();
                }
            }
        }
        else
        {
            switch (func)
            {
                case "SHOW":
                    OBJ_SHOWHIDE(op, "SHOW");
                    break;
                case "HIDE":
                    OBJ_SHOWHIDE(op, "HIDE");
                    break;
                case "AUDIOPLAY":
                    AUDIOPLAY(op);
                    break;
                case "AUDIOSTOP":
                    AUDIOSTOP(op);
                    break;
                case "VIDEOSEEK":
                    // "name,value" seeks that object's own player. A bare value seeks the slide
                    // player, and TimeCheck treats it as milliseconds to realign the timed
                    // triggers.
                    if (op.Contains(","))
                    {
                        GameObject opGameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                        if (opGameObject == null)
                            return;
                        opGameObject.GetComponent<MediaPlayer>().Control.SeekFast(float.Parse(op.Split(',')[1]));
                    }
                    else
                    {
                        Viewer_ObjectControl.SlideMediaPlayer.Control.SeekFast(float.Parse(op));
                        TimeCheck(op);
                    }
                    break;
                case "SLIDETIMEMOVE":
                    SlideTimeCheck(op);
                    break;
                // Starting the coroutine runs it up to the sound gate; opening the gate right
                // after lets it continue on its next check.
                case "SLIDERESET":
                    StartCoroutine(SlideInitialization(Viewer_ObjectControl.currentSlideNum, Viewer_ObjectControl.currentType, Viewer_ObjectControl.currentTexture));
                    soundDownloadFinishCheck = false;
                    break;
                case "VIDEOPLAY":
                    GameObject gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    gameObject.GetComponent<MediaPlayer>().Play();
                    break;
                case "VIDEOPAUSE":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    gameObject.GetComponent<MediaPlayer>().Pause();
                    break;

                // Button ops add actions to the named LookButton: 0 for look enter, 1 for click, 2
                // for look exit.
                case "BUTTONLOOKFUNC":
                    ADDBUTTONFUNC(op, 0);
                    break;

                case "BUTTONCLICKFUNC":
                    ADDBUTTONFUNC(op, 1);
                    break;
                case "BUTTONESCAPEFUNC":
                    ADDBUTTONFUNC(op, 2);
                    break;
                // "name,true|false" enables or disables the object's collider, which decides
                // whether the button can be hit.
                case "BUTTONACTIVE":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    if (gameObject.GetComponent<Collider>() != null)
                    {
                        gameObject.GetComponent<Collider>().enabled = bool.Parse(op.Split(',')[1]);
                    }

                    break;
                // "name→target→POS|ROT|SCA→ms"; see OBJ_MOVE for the target and time forms.
                case "OBJECTMOVE":
                    gameObject = OBJECTNULLCHECK(op.Split('→')[0]);
                    if (gameObject == null)
                        return;
                    OBJ_MOVE(gameObject.transform, op.Split('→')[1], op.Split('→')[2], op.Split('→')[3]);
                    break;
                case "ARROWTARGETSET":
                    TARGET_SET(Viewer_ObjectControl.Target, op);
                    break;
                case "ARROWACTIVE":
                    Viewer_ObjectControl.NotificationArrow.ArrowActive = bool.Parse(op);
                    break;
                case "SHOWSUBTITLE":
                    FUNCTION_SHOWSUBTITLE(op);
                    break;
                case "CURSOR":
                    Viewer_ObjectControl.Cursor.SetActive(bool.Parse(op));
                    break;
                case "DISSOLVEIN":
                    DissolveIn(op);
                    break;
                case "DISSOLVEOUT":
                    DissolveOut(op);
                    break;
                case "EXIT":
                    StartCoroutine(Viewer_ObjectControl.AlertControl.AlertMessageOnOff(Viewer_ObjectControl.AlertControl.GoHomeAlertCanvas, true));
                    break;
                // The payment op is 'Ұ'-separated, and its first part is the amount in hundredths,
                // formatted as currency in the device culture. Example: "1500" shows 15 in that
                // culture's currency format. With no stored card for the member, only a request to
                // register one is shown and PayAction stays empty.
                case "PAYMENT":
                    Viewer_ObjectControl.AlertButton_Payment.PayAction.Clear();
                    StartCoroutine(Viewer_ObjectControl.AlertControl.AlertMessageOnOff(Viewer_ObjectControl.AlertControl.PaymentAlertCanvas, true));
                    string[] cardLastNumber = Load.LoadStringArray("card" + Load.LoadString("member_id"));
                    string member_id = Load.LoadString("member_id");
                    // 카드정보가 없을때
                    if (cardLastNumber.Length == 0)
                    {
                        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                        {
                            Viewer_ObjectControl.Alert_text.text = "'홈>내정보'에서\n카드정보를 입력해주세요.";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.English))
                        {
                            Viewer_ObjectControl.Alert_text.text = "Register your card info\nat 'Home Screen>My Info.'";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                        {
                            Viewer_ObjectControl.Alert_text.text = "注册您的卡片信息\n('Home Screen>My Info.')";
                        }
                        else
                        {
                            Viewer_ObjectControl.Alert_text.text = "Register your card info\nat 'Home Screen>My Info.'";
                        }
                    }
                    else
                    {
                        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
                        {
                            Viewer_ObjectControl.Alert_text.text = "계속 진행하면\n" + string.Format("{0:C}", float.Parse(op.Split('Ұ')[0]) * 0.01f) + "이 결제됩니다.";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.English))
                        {
                            Viewer_ObjectControl.Alert_text.text = "You will pay " + string.Format("{0:C}", float.Parse(op.Split('Ұ')[0]) * 0.01f) + "\nif you select OK.";
                        }
                        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
                        {
                            Viewer_ObjectControl.Alert_text.text = "如果您选择好，您将支付\n" + string.Format("{0:C}", float.Parse(op.Split('Ұ')[0]) * 0.01f) + "如果您选择确定。";
                        }
                        else
                        {
                            Viewer_ObjectControl.Alert_text.text = "You will pay " + string.Format("{0:C}", float.Parse(op.Split('Ұ')[0]) * 0.01f) + "\nif you select OK.";
                        }

                        // Every part, the amount included, is handed to the payment button.
                        for (int i = 0; i < op.Split('Ұ').Length; i++)
                        {
                            Viewer_ObjectControl.AlertButton_Payment.PayAction.Add(op.Split('Ұ')[i]);
                        }
                    }
                    break;
                // Shows or hides the player bar and its toggle, leaving the toggle fully visible
                // and clickable.
                case "ACTIVEPLAYERBAR":
                    Viewer_ObjectControl.isPlayerBarActive = bool.Parse(op);
                    Viewer_ObjectControl.PlayerParent.SetActive(Viewer_ObjectControl.isPlayerBarActive);
                    Viewer_ObjectControl.PlayerActiveButton.SetActive(Viewer_ObjectControl.isPlayerBarActive);
                    Viewer_ObjectControl.PlayerActiveButton.GetComponent<CanvasGroup>().alpha = 1;
                    Viewer_ObjectControl.PlayerActiveButton.GetComponent<BoxCollider>().enabled = true;
                    Viewer_ObjectControl.ActiveButtonPanel2.SetActive(Viewer_ObjectControl.isPlayerBarActive);
                    break;
                case "ACTIVECONTROLLER":
                    break;
                // "n" or "n,resetVariables" builds slide n (1-based) and then opens the sound gate
                // so its SlideInitialization can proceed. The reset flag, when given, stays in
                // effect for later slides.
                case "SLIDEMOVE":
                    if (op.Contains(","))
                    {
                        resetVariable = bool.Parse(op.Split(',')[1]);
                        StartCoroutine(AwakeObjectData(int.Parse(op.Split(',')[0])));
                    }
                    else
                    {
                        StartCoroutine(AwakeObjectData(int.Parse(op)));
                    }
                    soundDownloadFinishCheck = false;
                    break;
                // "name,a,b,c" is forwarded to the object's OBJ_AnimationControl.
                case "ANIMATIONPLAY":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    OBJ_AnimationControl objAni = gameObject.gameObject.GetComponent<OBJ_AnimationControl>();
                    objAni.AnimationPlay(op.Split(',')[1], op.Split(',')[2], op.Split(',')[3]);
                    break;
                case "ANIMATIONSTOP":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    gameObject.GetComponent<OBJ_AnimationControl>().AnimationStop();
                    break;
                case "SETTEXTURE":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    StartCoroutine(SetOBJTexture(gameObject.GetComponent<Renderer>(), op.Split(',')[1]));
                    break;
                // "name,value[,recheck]", with the same recheck rule as the arithmetic ops.
                case "SETVALUE":
                    Variable_Change(op.Split(',')[0], op.Split(',')[1]);
                    if (op.Split(',').Length.Equals(2))
                    {
                        VARIABLECHECK_NOTTIME();
                    }
                    else if (op.Split(',').Length > 2)
                    {
                        if (op.Split(',')[2].Equals(string.Empty) || bool.Parse(op.Split(',')[2]))
                        {
                            VARIABLECHECK_NOTTIME();
                        }
                    }
                    break;
                case "VALUECHECK":
                    VARIABLECHECK_NOTTIME();
                    break;
                // Moves the camera rig with the same target and time forms as OBJECTMOVE, without
                // an object name.
                case "CAMERAMOVE":
                    OBJ_MOVE(Viewer_ObjectControl.ShakeMyHead.vrCameraParent, op.Split('→')[0], op.Split('→')[1], op.Split('→')[2]);
                    break;
                case "SETCOLOR":
                    gameObject = OBJECTNULLCHECK(op.Split(',')[0]);
                    if (gameObject == null)
                        return;
                    gameObject.GetComponent<Renderer>().material.color = hexToColor(op.Split(',')[1]);
                    break;

                // MAKELIGHT fields: type, name, colour hex, range, intensity, position x,y,z,
                // rotation x,y,z, then a twelfth field. SPOT reads it as the spot angle and
                // DIRECTIONAL as the shadow mode; POINT needs only eleven fields. The light is
                // created under the world bundle, so the next slide removes it.
                case "MAKELIGHT":
                    string[] args = op.Split(',');

                    GameObject light_bundle = new GameObject();
                    Light light = light_bundle.AddComponent<Light>();
                    light_bundle.AddComponent<ObjectCtrl>();

                    light_bundle.transform.parent = OBJParent.transform;
                    light_bundle.name = args[1];
                    switch (args[0])
                    {
                        case "POINT":
                            light.type = LightType.Point;
                            light.color = hexToColor(args[2]);
                            light.range = float.Parse(args[3]);
                            light.intensity = float.Parse(args[4]);
                            break;
                        case "SPOT":
                            light.type = LightType.Spot;
                            light.color = hexToColor(args[2]);
                            light.range = float.Parse(args[3]);
                            light.intensity = float.Parse(args[4]);
                            light.spotAngle = float.Parse(args[11]);
                            break;
                        case "DIRECTIONAL":
                            light.type = LightType.Directional;
                            light.color = hexToColor(args[2]);
                            light.intensity = float.Parse(args[4]);
                            light.renderMode = LightRenderMode.ForcePixel;
                            // Only HARD and NONE change the shadow mode; any other value keeps the
                            // light's default.
                            if (args[11].Equals("HARD"))
                            {
                                light.shadows = LightShadows.Hard;
                            }
                            else if (args[11].Equals("NONE"))
                            {
                                light.shadows = LightShadows.None;
                            }
                            light.shadowResolution = UnityEngine.Rendering.LightShadowResolution.VeryHigh;
                            light.shadowStrength = 1.0f;
                            light.shadowBias = 0f;
                            light.shadowNormalBias = 0f;
                            light.shadowNearPlane = 0f;
                            break;
                    }
                    light_bundle.transform.localPosition = new Vector3(float.Parse(args[5]), float.Parse(args[6]), float.Parse(args[7]));
                    light_bundle.transform.localEulerAngles = new Vector3(float.Parse(args[8]), float.Parse(args[9]), float.Parse(args[10]));
                    // Every light type ends up with forced per-pixel rendering.
                    light.renderMode = LightRenderMode.ForcePixel;
                    break;
                // PICKUP fields: name, to-head flag, x,y,z, rotation x,y,z, scale x,y,z. true
                // parents the object to the head bundle so it follows the view; false returns it
                // to the world bundle.
                case "PICKUP":
                    string[] args2 = op.Split(',');
                    GameObject pickObject = OBJECTNULLCHECK(args2[0]);
                    if (pickObject == null)
                        return;
                    Transform pickTransform = pickObject.transform;
                    if (bool.Parse(args2[1]))
                    {
                        pickTransform.parent = Viewer_ObjectControl.OBJParent_Head;
                    }
                    else
                    {
                        pickTransform.parent = Viewer_ObjectControl.OBJParent;
                    }
                    // "RANDOM" before x turns x, y and z into "min/max" ranges. Example:
                    // "RANDOM-1/1", "0/2", "3/3" gives x in [-1,1], y in [0,2] and z = 3, with
                    // rotation from fields 5–7. "STAY" keeps the current position and rotation.
                    // Scale is applied in every case.
                    if (args2[2].Contains("RANDOM"))
                    {
                        args2[2] = args2[2].Replace("RANDOM", string.Empty);
                        pickTransform.localPosition = new Vector3(UnityEngine.Random.Range(float.Parse(args2[2].Split('/')[0]), float.Parse(args2[2].Split('/')[1]))
                                                        , UnityEngine.Random.Range(float.Parse(args2[3].Split('/')[0]), float.Parse(args2[3].Split('/')[1]))
                                                        , UnityEngine.Random.Range(float.Parse(args2[4].Split('/')[0]), float.Parse(args2[4].Split('/')[1])));
                        pickTransform.localEulerAngles = new Vector3(float.Parse(args2[5]), float.Parse(args2[6]), float.Parse(args2[7]));
                    }
                    else if (args2[2].Equals("STAY"))
                    {

                    }
                    else
                    {
                        pickTransform.localPosition = new Vector3(float.Parse(args2[2]), float.Parse(args2[3]), float.Parse(args2[4]));
                        pickTransform.localEulerAngles = new Vector3(float.Parse(args2[5]), float.Parse(args2[6]), float.Parse(args2[7]));
                    }
                    pickTransform.localScale = new Vector3(float.Parse(args2[8]), float.Parse(args2[9]), float.Parse(args2[10]));
                    break;
                case "PUTDOWN":
                    string[] args3 = op.Split(',');
                    // "ALL" drops every head-bundle object whose name lacks "-Stay". Its
                    // constraints are freed, it returns to the world bundle and its scale comes
                    // from ObjectCtrl.scale. The loop walks backwards because each reparent
                    // removes a child from the list being walked.
                    if (args3[0].Equals("ALL"))
                    {
                        for (int i = Viewer_ObjectControl.OBJParent_Head.childCount - 1; i >= 0; i--)
                        {
                            Transform child = Viewer_ObjectControl.OBJParent_Head.GetChild(i);
                            if (!child.name.Contains("-Stay"))
                            {
                                if (child.GetComponent<Rigidbody>() != null)
                                {
                                    child.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                                }
                                child.parent = OBJParent.transform;
                                child.localScale = child.GetComponent<ObjectCtrl>().scale;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise "name,sx,sy,sz" returns one object to the world bundle at the
                        // given scale.
                        GameObject putObject = OBJECTNULLCHECK(args3[0]);
                        if (putObject == null)
                            return;
                        Transform pickTransform2 = putObject.transform;
                        pickTransform2.parent = OBJParent.transform;
                        pickTransform2.localScale = new Vector3(float.Parse(args3[1]), float.Parse(args3[2]), float.Parse(args3[3]));
                    }
                    break;
                // "name,property,value"; objects without a Rigidbody are ignored. The freeze
                // options replace all constraints rather than adding to them, and FREEZEPOSITION
                // and FREEZEROTATION act only with the value ALL.
                case "SETRIGIDBODY":
                    string[] args4 = op.Split(',');
                    GameObject rigidObject = OBJECTNULLCHECK(args4[0]);
                    if (rigidObject == null)
                        return;
                    Transform tranform3 = rigidObject.transform;
                    if (tranform3.GetComponent<Rigidbody>() == null)
                        return;
                    Rigidbody rigidbody = tranform3.GetComponent<Rigidbody>();
                    switch (args4[1])
                    {
                        case "GRAVITY":
                            rigidbody.useGravity = bool.Parse(args4[2]);
                            break;
                        case "ISKINEMATIC":
                            rigidbody.isKinematic = bool.Parse(args4[2]);
                            break;
                        case "FREEZEPOSITION":
                            if (args4[2].Equals("ALL"))
                            {
                                rigidbody.constraints = RigidbodyConstraints.FreezePosition;
                            }
                            break;
                        case "FREEZEROTATION":
                            if (args4[2].Equals("ALL"))
                            {
                                rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
                            }
                            break;
                        case "FREEZEALL":
                            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                            break;
                        case "FREEZENONE":
                            rigidbody.constraints = RigidbodyConstraints.None;
                            break;
                    }
                    break;

                //Zalsavel 함수 형식 : 함수명, arg1,... (인자 제한 없이 필요한 만큼 설정 가능)
                case "ZALSAVEL_":
                    string[] args5 = op.Split(',');
                    switch (args5[0])
                    {
                        // Stage 0 sets the rod's throw flag, 1 sets the pull flag on its nested
                        // animator, and 2 clears both.
                        case "ANIMATIORPLAY_FISHINGLOD":
                            if (args5[1].Equals("0"))
                            {
                                Viewer_ObjectControl.OBJParent_Head.FindChild("FISHINGLOD").GetComponent<Animator>().SetBool("throw", true);
                            }
                            else if (args5[1].Equals("1"))
                            {
                                Viewer_ObjectControl.OBJParent_Head.FindChild("FISHINGLOD").GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("pull", true);
                            }
                            else if (args5[1].Equals("2"))
                            {
                                Viewer_ObjectControl.OBJParent_Head.FindChild("FISHINGLOD").GetChild(0).GetChild(0).GetComponent<Animator>().SetBool("pull", false);
                                Viewer_ObjectControl.OBJParent_Head.FindChild("FISHINGLOD").GetComponent<Animator>().SetBool("throw", false);
                            }
                            break;
                        // Stage 0 shows the held light and starts its pick animation; stage 1 sets
                        // its move flag, which is cleared a second later. Stage 2 swaps the static
                        // shelves for the animated ones and opens them; stage 3 closes them. After
                        // 3.177 s, opening hides the animated shelves, and closing swaps the
                        // static shelves back in.
                        case "ANIMATIORPLAY_QUIZROOM":
                            if (args5[1].Equals("0"))
                            {
                                Viewer_ObjectControl.OBJParent_Head.FindChild("LIGHT-Stay").gameObject.SetActive(true);
                                Viewer_ObjectControl.OBJParent_Head.FindChild("LIGHT-Stay").GetChild(0).GetComponent<Animator>().SetBool("pick", true);
                            }
                            else if (args5[1].Equals("1"))
                            {
                                Viewer_ObjectControl.OBJParent_Head.FindChild("LIGHT-Stay").GetChild(0).GetComponent<Animator>().SetBool("move", true);
                                Invoke("delay_zalsavelAnim_light", 1f);
                            }
                            else if (args5[1].Equals("2"))
                            {
                                OBJParent.transform.FindChild("ShelvesAnim").gameObject.SetActive(true);
                                OBJParent.transform.FindChild("Shelves").gameObject.SetActive(false);
                                OBJParent.transform.FindChild("ShelvesAnim").GetComponent<Animator>().SetBool("open", true);
                                Invoke("delay_zalsavelAnim_shelvesOpen", 3.177f);
                            }
                            else if (args5[1].Equals("3"))
                            {
                                OBJParent.transform.FindChild("ShelvesAnim").gameObject.SetActive(true);
                                OBJParent.transform.FindChild("ShelvesAnim").GetComponent<Animator>().SetBool("open", false);
                                Invoke("delay_zalsavelAnim_shelvesClose", 3.177f);
                            }
                            break;

                    }
                    break;
            }


        }
    }
    /// <summary>
    /// Invoked one second after quiz stage 1 to clear the light's move flag.
    /// </summary>
    void delay_zalsavelAnim_light()
    {
        Viewer_ObjectControl.OBJParent_Head.FindChild("LIGHT-Stay").GetChild(0).GetComponent<Animator>().SetBool("move", false);
    }
    void delay_zalsavelAnim_shelvesOpen()
    {
        OBJParent.transform.FindChild("ShelvesAnim").gameObject.SetActive(false);
    }
    void delay_zalsavelAnim_shelvesClose()
    {
        OBJParent.transform.FindChild("ShelvesAnim").gameObject.SetActive(false);
        OBJParent.transform.FindChild("Shelves").gameObject.SetActive(true);
    }
    /// <summary>
    /// Reads one field from trigger record indexNum, stored as "&lt;KEY&gt;value&lt;/...". It takes
    /// the text from the first "&lt;KEY&gt;" and cuts at the first "&lt;/" after it. Example: in
    /// "&lt;IF&gt;SAME,a,1&lt;/&gt;&lt;op&gt;x&lt;/&gt;", key "op" gives "x". Returns null when the
    /// key text appears nowhere in the record.
    /// </summary>
    public string ReadData_value(int indexNum, string indexValue_key)
    {
        if (!TextMap_data[indexNum].Contains(indexValue_key))
            return null;
        string ReadValue = "";
        ReadValue = TextMap_data[indexNum].Substring(TextMap_data[indexNum].IndexOf("<" + indexValue_key + ">"));
        ReadValue = ReadValue.Substring(("<" + indexValue_key + ">").Length, ReadValue.IndexOf("</") - ("<" + indexValue_key + ">").Length);

        return ReadValue;
    }
    /// <summary>
    /// Same extraction over the object records in TextMap_obj.
    /// </summary>
    public string ReadData_OBJ(int indexNum, string indexValue_key)
    {
        if (!TextMap_obj[indexNum].Contains(indexValue_key))
            return null;

        string ReadValue = "";
        ReadValue = TextMap_obj[indexNum].Substring(TextMap_obj[indexNum].IndexOf("<" + indexValue_key + ">"));
        ReadValue = ReadValue.Substring(("<" + indexValue_key + ">").Length, ReadValue.IndexOf("</") - ("<" + indexValue_key + ">").Length);

        return ReadValue;
    }

    /// <summary>
    /// Imports a mesh file from the Object folder into the given object and adds a renderer and
    /// filter; AwakeObjectData assigns the material afterwards.
    /// </summary>
    private void OBJLoad(string objName, GameObject OBJ)
    {
        Mesh modelMesh = new Mesh();
        ObjImporter newMesh = new ObjImporter();
        modelMesh = newMesh.ImportFile(Application.persistentDataPath + folderPath + "/Object/" + objName);
        MeshRenderer render = OBJ.AddComponent<MeshRenderer>();
        MeshFilter filter = OBJ.AddComponent<MeshFilter>();
        filter.mesh = modelMesh;
    }

    /// <summary>
    /// Points the shared FBX importer at the Object folder and starts it. Completion is signalled
    /// through the hub's cantLoad flag, which AwakeObjectData waits on.
    /// </summary>
    private void FBXLoad(String filename) //FBX 추가  
    {
        Viewer_ObjectControl.UniFBXImport.setting.paths.urlModels = Application.persistentDataPath + folderPath + "/Object/";
        Viewer_ObjectControl.UniFBXImport.setting.paths.filename = filename;
        Viewer_ObjectControl.UniFBXImport.Load();
    }

    private IEnumerator SetOBJTexture(Renderer MeshRenderer, string textureName)
    {
        WWW www;
        if (Viewer_ObjectControl.isTest)
            www = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + textureName);
        else
            www = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + textureName + ".vrworld");
        Texture2D texture = new Texture2D(1, 1);
        yield return www;
        www.LoadImageIntoTexture(texture);
        MeshRenderer.material.mainTexture = texture;
    }


    /// <summary>
    /// Applies a TEXTURE field to a renderer according to its shader. STANDARD takes up to five
    /// comma entries, one per slot (albedo, metallic, normal, occlusion, emission), each "file" or
    /// "fileҰparam". MASK loads nothing. Other shaders take one file, with an optional DEFAULT tint
    /// after 'Ұ'. Files load one after another, each waiting on its own request.
    /// </summary>
    private IEnumerator OBJTextureLoad(string textureName, string shaderName, Renderer MeshRenderer)
    {
        if (shaderName.Equals("STANDARD"))
        {
            WWW[] www = new WWW[textureName.Split(',').Length];
            Texture2D[] texture = new Texture2D[www.Length];

            for (int i = 0; i < textureName.Split(',').Length; i++)
            {
                if (!textureName.Split(',')[i].Equals(string.Empty))
                {
                    string op = string.Empty;
                    string texturename = textureName.Split(',')[i];
                    if (texturename.Contains("Ұ"))
                    {
                        op = texturename.Split('Ұ')[1];
                        texturename = textureName.Split(',')[i].Split('Ұ')[0];
                    }
                    // The param applies even when the file part is empty: slot 0 sets the tint
                    // colour, 1 metallic, 2 normal strength, 3 occlusion strength and 4 emission
                    // colour. Example: "a.pngҰFF8800,m.pngҰ0.5" sets an orange tint and metallic
                    // 0.5 along with both maps.
                    switch (i)
                    {
                        case 0:
                            if (!op.Equals(string.Empty))
                                MeshRenderer.material.color = hexToColor(op);
                            break;
                        case 1:
                            if (!op.Equals(string.Empty))
                                MeshRenderer.material.SetFloat("_Metallic", float.Parse(op));
                            break;
                        case 2:
                            if (!op.Equals(string.Empty))
                                MeshRenderer.material.SetFloat("_BumpScale", float.Parse(op));
                            break;
                        case 3:
                            if (!op.Equals(string.Empty))
                                MeshRenderer.material.SetFloat("_OcclusionStrength", float.Parse(op));
                            break;
                        case 4:
                            if (!op.Equals(string.Empty))
                                MeshRenderer.material.SetColor("_EmissionColor", hexToColor(op));
                            break;
                    }

                    if (!texturename.Equals(string.Empty))
                    {
                        texture[i] = new Texture2D(4, 4, TextureFormat.DXT1, false);
                        if (Viewer_ObjectControl.isTest)
                            www[i] = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + texturename);
                        else
                            www[i] = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + texturename + ".vrworld");
                        yield return www[i];
                        www[i].LoadImageIntoTexture(texture[i]);

                        // Each loaded image goes to the standard shader property for its slot.
                        switch (i)
                        {
                            case 0:
                                MeshRenderer.material.mainTexture = texture[i];
                                break;
                            case 1:
                                MeshRenderer.material.SetTexture("_MetallicGlossMap", texture[i]);
                                break;
                            case 2:
                                MeshRenderer.material.SetTexture("_BumpMap", texture[i]);
                                break;
                            case 3:
                                MeshRenderer.material.SetTexture("_OcclusionMap", texture[i]);
                                break;
                            case 4:
                                MeshRenderer.material.SetTexture("_EmissionMap", texture[i]);
                                break;
                        }
                    }
                }
            }

        }
        else if (shaderName.Equals("MASK"))
        {

        }
        else
        {
            // "fileҰRRGGBB" tints the material and keeps the file part as the texture name.
            if (shaderName.Equals("DEFAULT") && textureName.Contains("Ұ"))
            {
                MeshRenderer.material.color = hexToColor(textureName.Split('Ұ')[1]);
                textureName = textureName.Split('Ұ')[0];
            }

            Texture2D tex = new Texture2D(4, 4, TextureFormat.DXT1, false);
            WWW www;
            if (Viewer_ObjectControl.isTest)
                www = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + textureName);
            else
                www = new WWW("file:///" + Application.persistentDataPath + folderPath + "/Texture/" + textureName + ".vrworld");
            yield return www;
            www.LoadImageIntoTexture(tex);
            MeshRenderer.material.mainTexture = tex;
        }
    }


    /// <summary>
    /// Adds ".vrworld" to every file in the named content subfolder that does not already have that
    /// extension.
    /// </summary>
    private void ChangeNameInFolder(string folder)
    {
        string PathA = Application.persistentDataPath + folderPath + "/" + folder;
        DirectoryInfo dirinfoA = new DirectoryInfo(PathA);

        for (int i = 0; i < dirinfoA.GetFiles().Length; i++)
        {
            FileInfo fileInfo = dirinfoA.GetFiles()[i];
            if (!fileInfo.Extension.Equals(".vrworld"))
                Rename(fileInfo.DirectoryName, fileInfo.Name, fileInfo.Name + ".vrworld");
        }

    }

    /// <summary>
    /// Moves oldFile to newFile inside filePath and returns a status text. A missing source returns
    /// "FILE NOT EXISTS" and changes nothing.
    /// </summary>
    public string Rename(string filePath, string oldFile, string newFile)
    {
        oldFile = filePath + "/" + oldFile;
        newFile = filePath + "/" + newFile;
        if (File.Exists(oldFile))
        {
            File.Move(oldFile, newFile);
            return "FILE NAME CHANGE ::" + oldFile + ">>" + newFile;
        }
        else
        {
            return "FILE NOT EXISTS";
        }
    }

    /// <summary>
    /// Reads field key of one variable from the live variable text. It finds
    /// "&lt;NAME&gt;name&lt;/&gt;", then the first "&lt;key&gt;" after it, then cuts at the next
    /// "&lt;/&gt;". Example: in
    /// "&lt;NAME&gt;hp&lt;/&gt;&lt;VALUE&gt;10&lt;/&gt;&lt;TYPE&gt;INT&lt;/&gt;", key VALUE gives
    /// "10".
    /// </summary>
    public string variable_Info(string name, string key)
    {
        name = "<NAME>" + name + "</>";
        string variable = TextMap_VARIBLE_CLONE;
        variable = variable.Substring(TextMap_VARIBLE_CLONE.IndexOf(name) + name.Length);
        variable = variable.Substring(variable.IndexOf("<" + key + ">") + ("<" + key + ">").Length);
        variable = variable.Substring(0, variable.IndexOf("</>"));
        return variable;
    }

    /// <summary>
    /// Splits the live text into three parts: everything through the name tag, the span up to the
    /// next "&lt;TYPE&gt;", and the rest. The old value text is replaced only in the middle span.
    /// Example: changing "hp" to "7" in
    /// "&lt;NAME&gt;hp&lt;/&gt;&lt;VALUE&gt;10&lt;/&gt;&lt;TYPE&gt;INT&lt;/&gt;" turns the middle
    /// into "&lt;VALUE&gt;7&lt;/&gt;". Every copy of the old value text in that span is replaced.
    /// </summary>
    public void Variable_Change(string name, string changeValue)
    {
        name = "<NAME>" + name + "</>";


        string tempA = TextMap_VARIBLE_CLONE;

        string A = tempA.Substring(0, TextMap_VARIBLE_CLONE.IndexOf(name) + name.Length);
        tempA = tempA.Substring(TextMap_VARIBLE_CLONE.IndexOf(name) + name.Length);
        string B = tempA.Substring(0, tempA.IndexOf("<TYPE>"));
        tempA = tempA.Substring(tempA.IndexOf("<TYPE>"));

        // Subtracting the nine characters of "<NAME></>" recovers the bare name: "<NAME>hp</>" is
        // 11 long, which leaves "hp".
        B = B.Replace(variable_Info(name.Substring("<NAME>".Length, name.Length - "<NAME></>".Length), "VALUE"), changeValue);

        TextMap_VARIBLE_CLONE = A + B + tempA;
    }

    /// <summary>
    /// Restores every variable to the value parsed from the file.
    /// </summary>
    public void Variable_Reset()
    {
        TextMap_VARIBLE_CLONE = TextMap_VARIBLE;
    }


    /// <summary>
    /// Checks timed trigger i against the current time in ms, taken from the slide player for "V"
    /// or from SlideTime for "S". It passes only for the trigger at waitTimeNum whose time, the
    /// third comma field of its first 'Ұ' segment, has been reached. That advances waitTimeNum even
    /// if the other conditions then fail, so each timed trigger is tried once. Example: on an image
    /// slide a 2500 ms trigger fires when SlideTime reaches 3.
    /// </summary>
    public bool variable_Check_Time(int i, string type)
    {
        bool check = true;
        float videoCurTime;

        if (type.Equals("V"))
            videoCurTime = SlideMediaPlayer.Control.GetCurrentTimeMs();

        else if (type.Equals("S"))
            videoCurTime = SlideTime * 1000;
        else
            videoCurTime = 0;



        check = check && float.Parse(variable_Time[waitTimeNum].Split('Ұ')[0].Split(',')[2]) - videoCurTime <= 0 && i.Equals(waitTimeNum);

        if (!check)
        {
            return check;
        }
        else if (check)
        {
            waitTimeNum++;
            prevWaitTimeNum = waitTimeNum;
        }

        check = check && variable_Check(variable_Time[i]);

        return check;
    }

    /// <summary>
    /// ANDs the 'Ұ'-separated clauses of an IF text. Each clause is
    /// "OPERATOR,variableName,literal", compared through IF against the variable's VALUE. Clauses
    /// containing TIME are skipped, so an IF with only a time clause is true. Example:
    /// "BIG,score,5" holds when score's value is above 5.
    /// </summary>
    public bool variable_Check(string If)
    {
        string[] temp = If.Split('Ұ');
        bool check = true;
        for (int i = 0; i < temp.Length; i++)
        {
            if (!temp[i].Contains("TIME"))
                check = check && IF(temp[i].Split(',')[0], variable_Info(temp[i].Split(',')[1], "VALUE"), temp[i].Split(',')[2]);
        }
        temp = null;

        return check;
    }

    /// <summary>
    /// Calls ResetFunction on every LookButton directly under the world bundle.
    /// </summary>
    public void ButtonReset()
    {
        for (int i = 0; i < OBJParent.transform.childCount; i++)
        {
            if (OBJParent.transform.GetChild(i).GetComponent<LookButton>() != null)
            {
                OBJParent.transform.GetChild(i).GetComponent<LookButton>().ResetFunction();
            }
        }
    }

    /// <summary>
    /// Starting both second counters at -1 makes the immediate first TimeUpdate tick bring them to
    /// 0.
    /// </summary>
    void CheckTimeData()
    {
        SlideTime = -1;
        TotalTime = -1;

        InvokeRepeating("TimeUpdate", 0, 1.0f);
        InvokeRepeating("VideoTimeUpdateUpdate", 0, 0.1f);
    }

    void TimeUpdate()
    {
        TotalTime += 1;
        SlideTime += 1;
    }

    void VideoTimeUpdateUpdate()
    {
        if (SlideMediaPlayer != null)
        {
            VideoTime = SlideMediaPlayer.Control.GetCurrentTimeMs() * 0.001f;
        }
    }

    //IF 문
    public bool IF(string Key, string A, string B)
    {
        // Compares A, the variable's value, with B, the literal. SAME is exact text equality. The
        // other four compare numbers and are false whenever either side does not parse. Unknown
        // operators log and return false.
        switch (Key)
        {
            case "SAME":
                if (A.Equals(B))
                    return true;
                else
                    return false;

            case "SAMESMALL":
                if (float.TryParse(A, out floatChk) && float.TryParse(B, out floatChk) && float.Parse(A) <= float.Parse(B))
                    return true;
                else
                    return false;
            case "SMALL":
                if (float.TryParse(A, out floatChk) && float.TryParse(B, out floatChk) && float.Parse(A) < float.Parse(B))
                    return true;
                else
                    return false;
            case "SAMEBIG":
                if (float.TryParse(A, out floatChk) && float.TryParse(B, out floatChk) && float.Parse(A) >= float.Parse(B))
                    return true;
                else
                    return false;
            case "BIG":
                if (float.TryParse(A, out floatChk) && float.TryParse(B, out floatChk) && float.Parse(A) > float.Parse(B))
                    return true;
                else
                    return false;

            default:
                Debug.Log("Please re-enter.");
                return false;
        }
    }


    // 연산
    public void FUNCTION_CALCULATION(string Key, string X1, string X2, string N)
    {
        // Works only when X1 names a variable with a numeric value; otherwise nothing changes. X2
        // is also a variable name and counts as 0 when not numeric; N is a literal. The result
        // replaces X1's value. Example: X1 = 10, X2 = 3, N "2" gives ADD 15, SUB 5, MULTIPLY 60
        // and DIVIDE about 1.667.
        if (float.TryParse(variable_Info(X1, "VALUE"), out floatChk))
        {
            float x1 = float.Parse(variable_Info(X1, "VALUE"));
            float x2;
            if (float.TryParse(variable_Info(X2, "VALUE"), out floatChk))
            {
                x2 = float.Parse(variable_Info(X2, "VALUE"));
            }
            else
            {
                x2 = 0;
            }

            float n = float.Parse(N);
            switch (Key)
            {
                case "ADD":
                    Variable_Change(X1, FUNCTION_ADD(x1, x2, n).ToString());
                    break;

                case "SUB":
                    Variable_Change(X1, FUNCTION_SUB(x1, x2, n).ToString());
                    break;

                // "MULTPLY" is accepted as a second spelling; FUNCTIONACTION forwards only
                // MULTIPLY.
                case "MULTPLY":
                case "MULTIPLY":
                    Variable_Change(X1, FUNCTION_MULTPLY(x1, x2, n).ToString());
                    break;

                case "DIVIDE":
                    Variable_Change(X1, FUNCTION_DIVIDE(x1, x2, n).ToString());
                    break;

            }
        }
    }

    private float FUNCTION_ADD(float x1, float x2, float n)
    {
        return x1 + x2 + n;
    }

    /// <summary>
    /// Subtracts both operands from x1: 10 - (3 + 2) = 5.
    /// </summary>
    private float FUNCTION_SUB(float x1, float x2, float n)
    {
        return x1 - (x2 + n);
    }

    private float FUNCTION_MULTPLY(float x1, float x2, float n)
    {
        return x1 * x2 * n;
    }

    private float FUNCTION_DIVIDE(float x1, float x2, float n)
    {
        // A zero divisor in either place yields 0 instead of infinity.
        if (x2.Equals(0) || n.Equals(0))
        {
            // Using 0 cannot be divided
            return 0;
        }
        return x1 / x2 / n;
    }

    /// <summary>
    /// "T,x,y,text" sets the text subtitle and "I,..." adds an image subtitle; everything after the
    /// first comma is passed on.
    /// </summary>
    public void FUNCTION_SHOWSUBTITLE(string op)
    {
        if (op.Split(',')[0].Equals("T"))
        {
            SUBTITLE_TEXT(op.Substring(op.IndexOf(',') + 1));
        }
        if (op.Split(',')[0].Equals("I"))
        {
            SUBTITLE_IMG(op.Substring(op.IndexOf(',') + 1));
        }
    }

    IEnumerator LoadSoundClip(FileInfo item, bool isLast)
    {
        WWW www = new WWW("file:///" + item.FullName);
        yield return www;
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.clip = www.GetAudioClip(false, false);
        Audio.Add(source);
        soundDownloadFinishCheck = !isLast;
        if (!Viewer_ObjectControl.isTest)
        {
            // Restores the .vrworld suffix that AwakeSoundClip removed before loading.
            Rename(item.DirectoryName, item.Name, item.Name + ".vrworld");
        }


    }

    /// <summary>
    /// Loads every file of the Sound folder. A missing or empty folder opens the gate at once,
    /// because no load will open it later.
    /// </summary>
    void AwakeSoundClip()
    {
        string path;
        if (Viewer_ObjectControl.isTest)
        {
            path = Application.persistentDataPath + "/VRWorld/Sound";
        }
        else
        {
            path = Application.persistentDataPath + Viewer_ObjectControl.ContentsDataInfo.folderPath + "/Sound";
        }
        if (Directory.Exists(path))
        {
            DirectoryInfo folder = new DirectoryInfo(path);

            if (folder.GetFiles().Length.Equals(0))
            {
                soundDownloadFinishCheck = false;
            }

            for (int i = 0; i < folder.GetFiles().Length; i++)
            {
                FileInfo item = folder.GetFiles()[i];

                // Strips ".vrworld" so the files load under their plain names; LoadSoundClip
                // renames them back afterwards.
                if (item.Name.Contains(".vrworld"))
                {
                    Rename(item.DirectoryName, item.Name, item.Name.Substring(0, item.Name.LastIndexOf(".vrworld")));
                }
            }

            // The last file in the listing is flagged as last, and its completion opens the gate.
            for (int i = 0; i < folder.GetFiles().Length; i++)
            {
                StartCoroutine(LoadSoundClip(folder.GetFiles()[i], i.Equals(folder.GetFiles().Length - 1)));
            }

        }
        else
        {
            soundDownloadFinishCheck = false;
        }
    }

    /// <summary>
    /// Key is "AUDn" or "AUDn,LOOP", where n indexes Audio. A second field turns looping on only
    /// when it is LOOP, and off otherwise. Example: "AUD2,LOOP" loops and plays Audio[2]. "VID"
    /// keys only log.
    /// </summary>
    public void AUDIOPLAY(string Key)
    {
        if (Key.Contains(","))
        {
            bool loop = Key.Split(',')[1].Equals("LOOP");
            Key = Key.Split(',')[0];
            Audio[int.Parse(Key.Substring(3))].loop = loop;
        }

        if (Key.Substring(0, 3).Equals("AUD"))
        {
            Audio[int.Parse(Key.Substring(3))].Play();
        }
        else if (Key.Substring(0, 3).Equals("VID"))
        {
            Debug.Log("VIDEOSOUNDON");
        }

    }
    /// <summary>
    /// Same "AUDn" key form for stopping a clip.
    /// </summary>
    public void AUDIOSTOP(string Key)
    {
        if (Key.Substring(0, 3).Equals("AUD"))
        {
            Audio[int.Parse(Key.Substring(3))].Stop();
        }
        else if (Key.Substring(0, 3).Equals("VID"))
        {
            Debug.Log("VIDEOSOUNDOFF");
        }

    }
    public void AUDIOALLSTOP()
    {
        for (int i = 0; i < Audio.Count; i++)
        {
            Audio[i].Stop();
        }
    }

    /// <summary>
    /// Op is "name,effect". The name is looked up among the direct children of the world bundle
    /// first, then the head bundle. An empty effect uses the object's default fade from ObjectCtrl;
    /// otherwise "FadeIn_" or "FadeOut_" plus the effect name is used. SHOW activates the object
    /// before fading in; HIDE only starts the fade-out.
    /// </summary>
    public void OBJ_SHOWHIDE(string Op, string Func)
    {
        GameObject Obj1;
        if (OBJParent.transform.FindChild(Op.Split(',')[0]) == null && Viewer_ObjectControl.OBJParent_Head.FindChild(Op.Split(',')[0]) == null)
        {
            return;
        }
        if (OBJParent.transform.FindChild(Op.Split(',')[0]) != null)
        {
            Obj1 = OBJParent.transform.FindChild(Op.Split(',')[0]).gameObject;
        }
        else if (Viewer_ObjectControl.OBJParent_Head.FindChild(Op.Split(',')[0]) != null)
        {
            Obj1 = Viewer_ObjectControl.OBJParent_Head.FindChild(Op.Split(',')[0]).gameObject;
        }
        else
        {
            return;
        }

        ObjectCtrl ObjCtrl;
        if (Obj1.GetComponent<ObjectCtrl>() != null)
        {
            ObjCtrl = Obj1.GetComponent<ObjectCtrl>();
        }
        else
        {
            // Falls back to the first child's ObjectCtrl, which is where FBX objects carry it.
            ObjCtrl = Obj1.transform.GetChild(0).GetComponent<ObjectCtrl>();
        }

        if (Func.Equals("SHOW"))
        {
            Obj1.SetActive(true);
            if (Op.Split(',')[1].Equals(string.Empty))
            {
                ObjCtrl.ConversionAction(ObjCtrl.fadeIn);
            }
            else
            {
                ObjCtrl.ConversionAction("FadeIn_" + Op.Split(',')[1]);
            }
        }
        else if (Func.Equals("HIDE"))
        {
            if (Op.Split(',')[1].Equals(string.Empty))
            {
                ObjCtrl.ConversionAction(ObjCtrl.fadeOut);
            }
            else
            {
                ObjCtrl.ConversionAction("FadeOut_" + Op.Split(',')[1]);
            }
        }
    }

    /// <summary>
    /// Each call starts its own coroutine, so overlapping moves on one transform run at the same
    /// time.
    /// </summary>
    public void Move_Pos(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        StartCoroutine(OBJMOVE(OBJ1, OBJ2, moveTime));
    }

    public void Move_Rot(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        StartCoroutine(OBJROT(OBJ1, OBJ2, moveTime));
    }
    public void Move_Sca(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        StartCoroutine(OBJSCA(OBJ1, OBJ2, moveTime));
    }

    /// <summary>
    /// Obj2 may be "RANDOMmin/max,min/max,min/max", an "x,y,z" triple, or the name of a
    /// world-bundle object whose position or rotation is copied (SCA then targets zero). moveTime
    /// is in milliseconds: "1500" animates over 1.5 s. Exactly "0" snaps POS or ROT and leaves SCA
    /// unchanged.
    /// </summary>
    public void OBJ_MOVE(Transform Obj1, string Obj2, string Op, string moveTime)
    {
        Transform OBJ1 = Obj1;
        Vector3 OBJ2;

        if (Obj2.Contains("RANDOM"))
        {
            Obj2 = Obj2.Replace("RANDOM", string.Empty);
            OBJ2 = new Vector3(UnityEngine.Random.Range(float.Parse(Obj2.Split(',')[0].Split('/')[0]), float.Parse(Obj2.Split(',')[0].Split('/')[1])),
                            UnityEngine.Random.Range(float.Parse(Obj2.Split(',')[1].Split('/')[0]), float.Parse(Obj2.Split(',')[1].Split('/')[1])),
                            UnityEngine.Random.Range(float.Parse(Obj2.Split(',')[2].Split('/')[0]), float.Parse(Obj2.Split(',')[2].Split('/')[1])));
        }
        else if (float.TryParse(Obj2.Split(',')[0], out floatChk))
        {
            OBJ2 = new Vector3(float.Parse(Obj2.Split(',')[0]), float.Parse(Obj2.Split(',')[1]), float.Parse(Obj2.Split(',')[2]));
        }
        else
        {
            if (Op.Equals("POS"))
            {
                OBJ2 = OBJParent.transform.FindChild(Obj2).localPosition;
            }
            else if (Op.Equals("ROT"))
            {
                OBJ2 = OBJParent.transform.FindChild(Obj2).localEulerAngles;
            }
            else
            {
                OBJ2 = Vector3.zero;
            }
        }


        if (moveTime.Equals("0"))
        {
            if (Op.Equals("POS"))
            {
                OBJ1.localPosition = OBJ2;
            }
            else if (Op.Equals("ROT"))
            {
                OBJ1.localEulerAngles = OBJ2;
            }
        }
        else if (Op.Equals("POS"))
        {
            //포지션으로 이동 함수
            Move_Pos(OBJ1, OBJ2, float.Parse(moveTime) * 0.001f);
        }
        else if (Op.Equals("ROT"))
        {
            //로테이션으로 이동 함수
            Move_Rot(OBJ1, OBJ2, float.Parse(moveTime) * 0.001f);
        }
        else if (Op.Equals("SCA"))
        {
            Move_Sca(OBJ1, OBJ2, float.Parse(moveTime) * 0.001f);
        }
    }

    /// <summary>
    /// Moves the target to an "x,y,z" position or to the local position of a named world-bundle
    /// object.
    /// </summary>
    public void TARGET_SET(Transform target, string Obj2)
    {
        if (float.TryParse(Obj2.Split(',')[0], out floatChk))
        {
            target.localPosition = new Vector3(float.Parse(Obj2.Split(',')[0]), float.Parse(Obj2.Split(',')[1]), float.Parse(Obj2.Split(',')[2]));
        }
        else
        {
            GameObject tempA = OBJParent.transform.FindChild(Obj2).gameObject;
            target.localPosition = tempA.transform.localPosition;
        }
    }

    /// <summary>
    /// Linear move in local space. Each step adds fixedDeltaTime to t and sets the position to
    /// Start + (End - Start) × t / moveTime. It stops when any moving axis passes the end, detected
    /// by that axis's remaining distance changing sign, and snaps there. Example: moveTime 1.5 with
    /// 0.02 steps passes the end after about 75 steps. A zero distance returns at once.
    /// </summary>
    IEnumerator OBJMOVE(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        Vector3 EndPos = OBJ2;
        Vector3 StartPos = OBJ1.localPosition;
        float currentTime = 0;
        float speed = 1 / moveTime;

        float distanceX = EndPos.x - StartPos.x;
        float distanceY = EndPos.y - StartPos.y;
        float distanceZ = EndPos.z - StartPos.z;

        if (distanceX == 0 && distanceY == 0 && distanceZ == 0)
            yield break;

        while (true)
        {
            currentTime += Time.fixedDeltaTime;
            OBJ1.localPosition = StartPos - ((StartPos - EndPos) * currentTime * speed);

            if ((EndPos.x - OBJ1.localPosition.x) * distanceX < 0 ||
                (EndPos.y - OBJ1.localPosition.y) * distanceY < 0 ||
                (EndPos.z - OBJ1.localPosition.z) * distanceZ < 0)
            {
                OBJ1.localPosition = EndPos;
                break;
            }

            // Waits about one physics step; progress is counted per step, not read from the clock.
            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
    }

    /// <summary>
    /// Same stepping over Euler angles, tested against the computed angle rather than
    /// localEulerAngles, which Unity returns normalised to 0–360. Angles interpolate as plain
    /// numbers, so 350 to 10 turns 340 degrees downward.
    /// </summary>
    IEnumerator OBJROT(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        Vector3 EndRot = OBJ2;
        Vector3 StartRot = OBJ1.localEulerAngles;
        float currentTime = 0;
        float speed = 1 / moveTime;
        float distanceX = EndRot.x - StartRot.x;
        float distanceY = EndRot.y - StartRot.y;
        float distanceZ = EndRot.z - StartRot.z;
        Vector3 Rot = Vector3.zero;

        if (distanceX == 0 && distanceY == 0 && distanceZ == 0)
            yield break;

        while (true)
        {
            currentTime += Time.fixedDeltaTime;
            Rot = StartRot - ((StartRot - EndRot) * currentTime * speed);
            OBJ1.localEulerAngles = Rot;
            if ((EndRot.x - Rot.x) * distanceX < 0 ||
                (EndRot.y - Rot.y) * distanceY < 0 ||
                (EndRot.z - Rot.z) * distanceZ < 0)
            {
                OBJ1.localEulerAngles = EndRot;
                break;
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }
    }

    /// <summary>
    /// Same stepping applied to local scale.
    /// </summary>
    IEnumerator OBJSCA(Transform OBJ1, Vector3 OBJ2, float moveTime)
    {
        Vector3 EndSca = OBJ2;
        Vector3 StartSca = OBJ1.localScale;
        float currentTime = 0;
        float speed = 1 / moveTime;
        float distanceX = EndSca.x - StartSca.x;
        float distanceY = EndSca.y - StartSca.y;
        float distanceZ = EndSca.z - StartSca.z;
        Vector3 Sca = Vector3.zero;

        if (distanceX == 0 && distanceY == 0 && distanceZ == 0)
            yield break;

        while (true)
        {
            currentTime += Time.fixedDeltaTime;
            Sca = StartSca - ((StartSca - EndSca) * currentTime * speed);
            OBJ1.localScale = Sca;
            if ((EndSca.x - OBJ1.localScale.x) * distanceX < 0 ||
                (EndSca.y - OBJ1.localScale.y) * distanceY < 0 ||
                (EndSca.z - OBJ1.localScale.z) * distanceZ < 0)
            {
                OBJ1.localScale = EndSca;
                break;
            }

            yield return new WaitForSeconds(Time.fixedDeltaTime);
        }

    }

    /// <summary>
    /// Op is "buttonNameҰaction1Ұaction2…". The button must be a direct child of the world bundle;
    /// the remaining 'Ұ'-separated actions go to AddButtonFunction.
    /// </summary>
    public void ADDBUTTONFUNC(string buttonOp, int type)
    {
        if (OBJParent.transform.FindChild(buttonOp.Split('Ұ')[0]) == null)
        {
            return;
        }
        GameObject buttonOBJ = OBJParent.transform.FindChild(buttonOp.Split('Ұ')[0]).gameObject;
        buttonOp = buttonOp.Substring(buttonOp.IndexOf('Ұ') + 1);

        AddButtonFunction(buttonOp, type, buttonOBJ.GetComponent<LookButton>());
    }

    /// <summary>
    /// Appends, so actions accumulate across calls until the button is reset.
    /// </summary>
    private void AddButtonFunction(string op, int type, LookButton LookButton)
    {
        string[] args = op.Split('Ұ');

        if (args.Length.Equals(0))
        {
            return;
        }

        if (type.Equals(0))
        {
            for (int i = 0; i < args.Length; i++)
            {
                LookButton.Func_TriggerEnter.Add(args[i]);
            }
        }
        else if (type.Equals(1))
        {
            for (int i = 0; i < args.Length; i++)
            {
                LookButton.Func_Click.Add(args[i]);
            }
        }
        else if (type.Equals(2))
        {
            for (int i = 0; i < args.Length; i++)
            {
                LookButton.Func_TriggerExit.Add(args[i]);
            }
        }
    }

    /// <summary>
    /// "x,y,text" places the subtitle and shows the text, with each literal "\n" turned into a line
    /// break. The text is only the third comma field, so it cannot contain commas.
    /// </summary>
    public void SUBTITLE_TEXT(string op)
    {
        Viewer_ObjectControl.Subtitle_Text.transform.localPosition = new Vector2(float.Parse(op.Split(',')[0]), float.Parse(op.Split(',')[1]));

        string text = op.Split(',')[2];
        text = text.Replace("\\n", "\n");

        Viewer_ObjectControl.Subtitle_Text.text = text;
    }

    /// <summary>
    /// Adds one image subtitle clone built from its fields: x,y position; x,y,z rotation; x,y scale
    /// (the Vector2 leaves the z scale at 0); a texture name in Resources/Objects_Texture; the name
    /// of a SubtitleClone method repeated every 0.02 s; and a hex colour.
    /// </summary>
    public void SUBTITLE_IMG(string op)
    {
        if (subTitleBundle == null)
        {
            subTitleBundle = Instantiate(new GameObject(), Viewer_ObjectControl.SubtitleBundle);
            // Clones go under the new bundle, which also replaces the hub's SubtitleBundle.
            Viewer_ObjectControl.SubtitleBundle = subTitleBundle.transform;

            subTitleBundle.transform.localPosition = new Vector3(0, 0, 0);
            subTitleBundle.transform.localEulerAngles = new Vector3(0, 0, 0);
            subTitleBundle.transform.localScale = new Vector3(1, 1, 1);
        }

        GameObject clone = Instantiate(Viewer_ObjectControl.SubImgClone.gameObject, subTitleBundle.transform);
        clone.transform.localPosition = new Vector2(float.Parse(op.Split(',')[0]), float.Parse(op.Split(',')[1]));
        clone.transform.localEulerAngles = new Vector3(float.Parse(op.Split(',')[2]), float.Parse(op.Split(',')[3]), float.Parse(op.Split(',')[4]));
        clone.transform.localScale = new Vector2(float.Parse(op.Split(',')[5]), float.Parse(op.Split(',')[6]));

        Texture2D texture = Resources.Load<Texture2D>("Objects_Texture/" + op.Split(',')[7]);
        Rect rect = new Rect();
        rect.width = texture.width;
        rect.height = texture.height;
        // The sprite covers the whole texture, with its pivot at the bottom-left corner and one
        // pixel per unit.
        clone.GetComponent<Image>().sprite = Sprite.Create(texture, rect, new Vector2(0, 0), 1f);

        clone.GetComponent<Image>().color = hexToColor(op.Split(',')[9]);

        SubImgCount++;
        // Numbered names keep clones distinct across calls.
        clone.name = "SUBIMG" + SubImgCount;

        clone.GetComponent<SubtitleClone>().InvokeRepeating(op.Split(',')[8], 0, 0.02f);

    }
    /// <summary>
    /// Parses "RRGGBB" or "RRGGBBAA", with an optional "#" or "0x" prefix; alpha defaults to
    /// opaque. Example: "#FF8000" gives Color32(255,128,0,255), returned as a 0–1 Color.
    /// </summary>
    public Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// Op "hex,ms" covers the view with the opaque colour, then fades the mask out over ms
    /// milliseconds. Setting fadein stops any running DissolveOut.
    /// </summary>
    public void DissolveIn(string op)
    {
        dissolveColor = Viewer_ObjectControl.DissolveMask.color = hexToColor(op.Split(',')[0]);
        Viewer_ObjectControl.DissolveMask_Alpha.alpha = 1;
        Viewer_ObjectControl.DissolveMask.color = new Color(dissolveColor.r, dissolveColor.g, dissolveColor.b, 1);
        fadein = true;
        StartCoroutine(DissolveIn(float.Parse(op.Split(',')[1]) * 0.001f));
    }

    /// <summary>
    /// Mirror of DissolveIn: starts with the mask transparent and fades it in to the opaque colour.
    /// </summary>
    public void DissolveOut(string op)
    {
        dissolveColor = Viewer_ObjectControl.DissolveMask.color = hexToColor(op.Split(',')[0]);
        Viewer_ObjectControl.DissolveMask_Alpha.alpha = 0;
        Viewer_ObjectControl.DissolveMask.color = new Color(dissolveColor.r, dissolveColor.g, dissolveColor.b, 1);
        fadein = false;
        StartCoroutine(DissolveOut(float.Parse(op.Split(',')[1]) * 0.001f));
    }


    /// <summary>
    /// Lowers alpha by deltaTime / duration each ~0.016 s wait, so "500" gives deltaTime / 0.5 per
    /// step. A zero duration clears the mask at once. The loop ends when alpha is exactly 0 or
    /// fadein turns false.
    /// </summary>
    IEnumerator DissolveIn(float time)
    {
        if (time.Equals(0))
        {
            Viewer_ObjectControl.DissolveMask_Alpha.alpha = 0;
            yield break;
        }
        while (fadein)
        {
            Viewer_ObjectControl.DissolveMask_Alpha.alpha -= Time.deltaTime / time;

            if (Viewer_ObjectControl.DissolveMask_Alpha.alpha.Equals(0))
                yield break;
            yield return new WaitForSeconds(0.016f);
        }
    }

    /// <summary>
    /// Mirror of DissolveIn, counting up toward 1.
    /// </summary>
    IEnumerator DissolveOut(float time)
    {
        if (time.Equals(0))
        {
            Viewer_ObjectControl.DissolveMask_Alpha.alpha = 1;
            yield break;
        }
        while (!fadein)
        {
            Viewer_ObjectControl.DissolveMask_Alpha.alpha += Time.deltaTime / time;

            if (Viewer_ObjectControl.DissolveMask_Alpha.alpha.Equals(1))
                yield break;
            yield return new WaitForSeconds(0.016f);
        }
    }

    /// <summary>
    /// Resolves the first comma field of op to an object among the direct children of the world
    /// bundle, then of the head bundle. It returns null when neither has it, and callers treat that
    /// as a no-op.
    /// </summary>
    private GameObject OBJECTNULLCHECK(string op)
    {
        if (OBJParent.transform.FindChild(op.Split(',')[0]) == null && Viewer_ObjectControl.OBJParent_Head.FindChild(op.Split(',')[0]) == null)
        {
            return null;
        }

        if (OBJParent.transform.FindChild(op.Split(',')[0]) != null)
            return OBJParent.transform.FindChild(op.Split(',')[0]).gameObject;
        else if (Viewer_ObjectControl.OBJParent_Head.FindChild(op.Split(',')[0]) != null)
            return Viewer_ObjectControl.OBJParent_Head.FindChild(op.Split(',')[0]).gameObject;
        else
            return null;
    }

    /// <summary>
    /// Maps the SHADER field to one of the hub's shaders; unknown names fall back to the default
    /// shader.
    /// </summary>
    private Shader OBJShader(string shaderName)
    {
        switch (shaderName)
        {
            case "DEFAULT":
                return Viewer_ObjectControl.Shader_Default;
            case "STANDARD":
                return Viewer_ObjectControl.Shader_Standard;
            case "UNLIT":
                return Viewer_ObjectControl.Shader_Unlit;
            case "MASK":
                return Viewer_ObjectControl.Shader_Mask;
            case "STENCIL":
                return Viewer_ObjectControl.Shader_Stencil;
        }
        return Viewer_ObjectControl.Shader_Default;
    }

}
