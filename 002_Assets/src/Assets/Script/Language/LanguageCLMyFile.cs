/*
 * At start, writes three MyLanguagePack entries, chosen by fixed index, into the TextMesh labels
 * of the scene objects with those names.
 */
using UnityEngine;

public class LanguageCLMyFile : MonoBehaviour
{
    void Start()
    {
        GameObject.Find("CLFCategoryHead").GetComponent<TextMesh>().text = GData.MyLanguagePack[21];
        GameObject.Find("CLFCategoryChild1").GetComponent<TextMesh>().text = GData.MyLanguagePack[1];
        GameObject.Find("CLFCategoryChild2").GetComponent<TextMesh>().text = GData.MyLanguagePack[2];
    }
}
