/*
 * Fills eleven TextMesh labels of the home menu from GData.MyLanguagePack by fixed index. Start
 * fills them once, and ResetLanguage rewrites the same labels.
 */
using UnityEngine;

public class LanguageHomeMenu : MonoBehaviour
{
    /// <summary>
    /// Each label is found by object name; GameObject.Find returns only active objects, so a
    /// missing or inactive label makes that line fail.
    /// </summary>
    void Start()
    {
        GameObject.Find("Text1").GetComponent<TextMesh>().text = GData.MyLanguagePack[1];
        GameObject.Find("Text2").GetComponent<TextMesh>().text = GData.MyLanguagePack[2];
        GameObject.Find("Text3").GetComponent<TextMesh>().text = GData.MyLanguagePack[3];
        GameObject.Find("Text4").GetComponent<TextMesh>().text = GData.MyLanguagePack[4];
        // Indices are not sequential per label: Text5 reads entry 24 and Text6 reads 21, so the
        // pack order and label order differ.
        GameObject.Find("Text5").GetComponent<TextMesh>().text = GData.MyLanguagePack[24];
        GameObject.Find("Text6").GetComponent<TextMesh>().text = GData.MyLanguagePack[21];
        GameObject.Find("Text7").GetComponent<TextMesh>().text = GData.MyLanguagePack[5];
        GameObject.Find("Text8").GetComponent<TextMesh>().text = GData.MyLanguagePack[6];
        GameObject.Find("CountText").GetComponent<TextMesh>().text = GData.MyLanguagePack[20];
        GameObject.Find("LeftTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[29];
        GameObject.Find("RightTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[30];
    }
    
    /// <summary>
    /// Repeats Start's assignments exactly; a label or index changed in one method must also be
    /// changed in the other.
    /// </summary>
    void ResetLanguage()
    {
        GameObject.Find("Text1").GetComponent<TextMesh>().text = GData.MyLanguagePack[1];
        GameObject.Find("Text2").GetComponent<TextMesh>().text = GData.MyLanguagePack[2];
        GameObject.Find("Text3").GetComponent<TextMesh>().text = GData.MyLanguagePack[3];
        GameObject.Find("Text4").GetComponent<TextMesh>().text = GData.MyLanguagePack[4];
        GameObject.Find("Text5").GetComponent<TextMesh>().text = GData.MyLanguagePack[24];
        GameObject.Find("Text6").GetComponent<TextMesh>().text = GData.MyLanguagePack[21];
        GameObject.Find("Text7").GetComponent<TextMesh>().text = GData.MyLanguagePack[5];
        GameObject.Find("Text8").GetComponent<TextMesh>().text = GData.MyLanguagePack[6];
        GameObject.Find("CountText").GetComponent<TextMesh>().text = GData.MyLanguagePack[20];
        GameObject.Find("LeftTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[29];
        GameObject.Find("RightTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[30];
    }
}
