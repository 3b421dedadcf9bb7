/*
 * Writes MyLanguagePack entries 17, 15 and 27 into three settings labels at start, and
 * ResetLanguage rewrites them the same way.
 */
using UnityEngine;

public class LanguageSetting : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("SettingText1").GetComponent<TextMesh>().text = GData.MyLanguagePack[17];
        GameObject.Find("SettingText2").GetComponent<TextMesh>().text = GData.MyLanguagePack[15];
        GameObject.Find("SettingText5").GetComponent<TextMesh>().text = GData.MyLanguagePack[27];
    }
    
    /// <summary>
    /// Must keep the same label-to-index pairs as Start.
    /// </summary>
    void ResetLanguage()
    {
        GameObject.Find("SettingText1").GetComponent<TextMesh>().text = GData.MyLanguagePack[17];
        GameObject.Find("SettingText2").GetComponent<TextMesh>().text = GData.MyLanguagePack[15];
        GameObject.Find("SettingText5").GetComponent<TextMesh>().text = GData.MyLanguagePack[27];
    }
}
