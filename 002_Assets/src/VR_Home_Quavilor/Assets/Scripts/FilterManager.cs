/*
 * Runs the content sort panel and sets its labels from the system language. Each sort button plays
 * a click and asks AddItemContentsList for a curation list with option "1", "2" or "3", but only
 * when that option is not already selected. It then closes the panel. Closing disables the panel's
 * box colliders, fades the panel out through FadeInOut and tells CurrentPanelDistinguisher that
 * the main panel is current. One second later a coroutine re-enables the main panel's colliders by
 * name-based rules, which also reset the hit counts kept in ColliderItem components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FilterManager : MonoBehaviour
{
    public FadeInOut fadeInOut;

    public GameObject mainPanel;
    public GameObject filterPanel;
    /// <summary>
    /// Repeat interval passed to FadeInOut, in seconds per 0.08 alpha step.
    /// </summary>
    float fadeSpeed = 0.001f;

    public Text filterButtonText;
    public Text button_popular;
    public Text button_latest;
    public Text button_userNum;

    public VR_HomeManager vr_homeManager;
    public CurrentPanelDistinguisher currentPanelDistinguisher;

    public AddItemContentsList addItemContentsList;


    public LoadingImgCtrl loadingImgCtrl;

    public SoundCtrl soundCtrl;

    // Start is called before the first frame update
    void Start()
    {
        LanguageSet();
    }

    #region
    public void OnClickCloseButton()
    {
        soundCtrl.ClickPlay();


        // Colliders are turned off before the fade starts, so the panel's colliders are inactive
        // while it fades out.
        DisableBoxCollider2D(filterPanel);
        fadeInOut.FadeOut(filterPanel, fadeSpeed);
        currentPanelDistinguisher.CurrentPanelIs(mainPanel);

        // The main panel's colliders are restored in a delayed coroutine, so this method returns
        // at once.
        StartCoroutine(EnableBoxCollider2D(mainPanel));
    }

    public void OnClickPopularButton()
    {
        soundCtrl.ClickPlay();

        // A list is requested only when the option changes; the current curation is passed through
        // unchanged.
        if (!addItemContentsList.option.Equals("1"))
            addItemContentsList.GetCurationList("1", addItemContentsList.curation);
        OnClickCloseButton();
    }

    public void OnClickLatestButton()
    {
        soundCtrl.ClickPlay();

        if (!addItemContentsList.option.Equals("2"))
            addItemContentsList.GetCurationList("2", addItemContentsList.curation);
        OnClickCloseButton();
    }

    public void OnClickUserNumButton()
    {
        soundCtrl.ClickPlay();

        if (!addItemContentsList.option.Equals("3"))
            addItemContentsList.GetCurationList("3", addItemContentsList.curation);
        OnClickCloseButton();
    }

    void DisableBoxCollider2D(GameObject _panel)
    {
        // Only colliders on active children are returned, because the overload that includes
        // inactive objects is not used.
        BoxCollider[] boxcoliders = _panel.GetComponentsInChildren<BoxCollider>();
        for(int i = 0; i< boxcoliders.Length; i++)
        {
            boxcoliders[i].enabled = false;

            string colliderName = boxcoliders[i].name;
            // The edge colliders reset their parent's ColliderItem counts to 0, so that parent
            // must have a ColliderItem.
            if((colliderName.Equals("Collider_L"))
                || (colliderName.Equals("Collider_R"))
                || (colliderName.Equals("Collider_T"))
                || (colliderName.Equals("Collider_B")))
            {
                boxcoliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxcoliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        //잠시 대기
        yield return new WaitForSeconds(1f);

        // Runs after the one-second wait that follows OnClickCloseButton.
        BoxCollider[] bcs = _panel.GetComponentsInChildren<BoxCollider>();
        //우선적으로 EnableCollider가 붙은것이 무엇인가 찾아서 enabled를 true시킨다
        int enableColliderNum = 0;
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;

            // At most two such colliders are enabled; the loop breaks at the second match.
            if (name.Equals("EnableCollider_V") || name.Equals("EnableCollider_H"))
            {
                bcs[i].enabled = true;
                enableColliderNum++;

                //EnableCollider가 두개이므로 두개체크되면 break;
                if (enableColliderNum.Equals(2))
                    break;
            }
        }

        //그 다음으로 Collider태그가 붙은것들을 찾아서 enabled를 false시킨다
        for (int i = 0; i < bcs.Length; i++)
        {
            string name = bcs[i].name;

            if ((name.Equals("Collider_L"))
                || (name.Equals("Collider_R"))
                || (name.Equals("Collider_T"))
                || (name.Equals("Collider_B")))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            //나머지는 collided 숫자에 따른 enabled값을 가진다
            if(bcs[i].GetComponent<ColliderItem>() != null)
            {
                //collided가 2, 2 가 아니면 false
                if ((!bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2))
                || (!bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    bcs[i].enabled = false;
                }
                //collided가 2, 2 이면 true
                else if ((bcs[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2))
                || (bcs[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    bcs[i].enabled = true;
                }
            }
            else
            {
                bcs[i].enabled = true;
            }
        }
    }

    void LanguageSet()
    {
        // A Korean system language gets Korean labels; every other language falls through to the
        // English ones.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                filterButtonText.text = "콘텐츠 정렬";
                button_popular.text = "기본 순서로 보기";
                button_latest.text = "최근 게시된 순";
                button_userNum.text = "인기 많은 순";
                break;
            case SystemLanguage.English:
            default:
                filterButtonText.text = "Sort by...";
                button_popular.text = "NORMAL";
                button_latest.text = "LATEST";
                button_userNum.text = "POPULAR";
                break;
        }
    }
    #endregion
}
