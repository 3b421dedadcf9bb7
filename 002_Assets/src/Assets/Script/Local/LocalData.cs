using UnityEngine;

/*
 * for play mp4 files on folder
 */
#if UNITY_ANDROID
using System;
using System.IO;
using System.Collections.Generic;
#endif

public class LocalData : MonoBehaviour
{
    public static int mp4Num;
    public static int nowMP4;
    public static bool[] NowFileAvailable;
    public static bool fileLoadDone;
    public static string[] mp4FilesPath;
    public static string[] mp4FilesName;

    void Awake()
    {
#if UNITY_IOS || UNITY_ANDROID
        VideoPluginManager.Instance.LoadFromMediaSucceed +=
                new System.Action<System.Collections.Generic.List<VideoInfoDto>>(OnLoadFromMediaSucceed);
#endif
        DontDestroyOnLoad(transform.gameObject);
    }

    void OnDestroy()
    {
#if UNITY_IOS || UNITY_ANDROID
        VideoPluginManager.Instance.LoadFromMediaSucceed -= OnLoadFromMediaSucceed;
#endif
    }

    void LoadMediaMovies(){
#if UNITY_IOS || UNITY_ANDROID
        VideoPluginManager.Instance.LoadFromMedia();
#endif
        fileLoadDone = false;
    }

    void ThreadMedia(System.Collections.Generic.List<VideoInfoDto> infos)
    {
        mp4Num = infos.Count;
        nowMP4 = 0;
        mp4FilesPath = new string[mp4Num];
        mp4FilesName = new string[mp4Num];

        foreach (var info in infos)
        {
            mp4FilesPath[nowMP4] = info.Path;
            mp4FilesName[nowMP4] = info.Title;
            nowMP4++;
		}
    }

    private void OnLoadFromMediaSucceed(System.Collections.Generic.List<VideoInfoDto> infos)
    {
        ThreadMedia(infos);
        fileLoadDone = true;
    }

    void Start()
    {
        fileLoadDone = false;
        LoadMediaMovies();
    }

    void OnGUI()
    {
    }
}
