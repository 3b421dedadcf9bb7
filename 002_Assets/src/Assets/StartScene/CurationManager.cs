/*
 * Sets the curation panel's heading texts by system language at start and closes the panel when
 * the close button is pressed. Closing plays the click sound, disables the curation panel's
 * colliders, fades it out at fadeSpeed, records the main panel as current and starts a coroutine
 * that restores the main panel's colliders.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CurationManager : MonoBehaviour
{
    public FadeInOut fadeInOut;
    public GameObject mainPanel;
    public GameObject curationPanel;
    public Text curationText;
    public Text curationDetailText;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public SoundCtrl soundCtrl;

    /// <summary>
    /// Fade step used when closing; it matches the 0.001 the other panel handlers pass to
    /// FadeInOut.
    /// </summary>
    private float fadeSpeed = 0.001f;

    void Start()
    {
        LanguageSet();
    }

    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();

        // The curation panel's colliders are switched off before its fade begins, so it cannot
        // react to input while fading out.
        DisableBoxCollider2D(curationPanel);
        fadeInOut.FadeOut(curationPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(mainPanel);
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < bcs.Length; ++i)
        {
            bcs[i].enabled = false;
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    /// <summary>
    /// Here the EnableCollider_V and EnableCollider_H colliders are enabled at once, and the
    /// one-second wait comes between the two passes, so only the remaining colliders are held back.
    /// The first loop stops after it has enabled two matching colliders.
    /// </summary>
    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;

        for (int i = 0; i < bcs.Length; ++i)
        {
            if (bcs[i].name.Equals("EnableCollider_V") || bcs[i].name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;

                if (enableColliderNum.Equals(2))
                    break;
            }
        }
        yield return new WaitForSeconds(1.0f);
        for (int i = 0; i < bcs.Length; ++i)
        {
            // Edge colliders zero their parent's ColliderItem counters and are disabled, and the
            // check below then decides their final state.
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                // A collider with its own ColliderItem is enabled only when both counters equal 2;
                // for example, H=2 with V=1 disables it.
                if (!(bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) && bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    bcs[i].enabled = false;
                }
                else if (bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2))
                {
                    bcs[i].enabled = true;
                }
            }
            else
            {
                // Any collider with no ColliderItem on its own object is enabled.
                bcs[i].enabled = true;
            }
        }
    }

    /// <summary>
    /// Korean, English and Simplified Chinese have their own texts; every other language gets the
    /// English ones.
    /// </summary>
    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                curationText.text = "카테고리";
                curationDetailText.text = "종류에 따라 분류된 콘텐츠 목록을 확인해보세요!";
                break;

            case SystemLanguage.English:
                curationText.text = "CATEGORY";
                curationDetailText.text = "Check the contents list classifed by category!";
                break;

            case SystemLanguage.ChineseSimplified:
                curationText.text = "类别";
                curationDetailText.text = "检查按类别分类的内容列表！";
                break;

            default:
                curationText.text = "CATEGORY";
                curationDetailText.text = "Check the contents list classifed by category!";
                break;
        }
    }
}
