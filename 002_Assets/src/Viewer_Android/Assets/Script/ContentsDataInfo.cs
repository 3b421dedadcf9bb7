/*
 * Keeps contents_id and folderPath alive across scene loads. After each load it passes itself to
 * the Viewer_ObjectControl on the CPU object in Viewer-Scene, clears both fields in Home-Scene,
 * and destroys itself in cinema or Start-Scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Diagnostics;
using System;
using tv.panoramic.pl;
using ArabicSupport;


public class ContentsDataInfo : MonoBehaviour
{
    public string contents_id;
    public string folderPath;

    void Awake() {
        DontDestroyOnLoad(this.gameObject);
    }

    public void OnLevelWasLoaded(){
        string sceneName = SceneManager.GetActiveScene().name;
        if (sceneName.Equals("Viewer-Scene"))
        {
            UnityEngine.Debug.Log("on level was loaded");            
            GameObject.Find("CPU").GetComponent<Viewer_ObjectControl>().ContentsDataInfo = this;
        }
        else if(sceneName.Equals("Home-Scene"))
        {
            UnityEngine.Debug.Log("On level was loaded on Home-Scene");
            contents_id = string.Empty;
            folderPath = string.Empty;
        }else if(sceneName.Equals("cinema") || sceneName.Equals("Start-Scene"))
        {
            Destroy(this.gameObject);
        }
        
    }
}
