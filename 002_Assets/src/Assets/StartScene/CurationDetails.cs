/*
 * Handles a click on one curation entry. The entry numbered 0 opens the curation panel over the
 * main panel; any other entry asks the contents list to load that entry's title. Opening the panel
 * disables the main panel's colliders, fades the curation panel in, requests its list, records it
 * as the current panel and re-enables the curation panel's colliders at once, with no delay.
 */
using UnityEngine;
using LitJson;
using UnityEngine.EventSystems;

public class CurationDetails : MonoBehaviour
{
    public GameObject mainPanel;
    public GameObject curationPanel;

    private JsonData json_curation;
    private int jsonCount_curation;

    /// <summary>
    /// Entry data is filled in elsewhere. Only curationNum and title are read here, and a
    /// curationNum of 0 selects the path that opens the panel.
    /// </summary>
    [System.Serializable]
    public struct CurationDetailsPHP
    {
        public int curationNum;
        public string id;
        public string status;
        public string title;
        public string background_img;
        public string mainoption;
        public string order_index;
        public string createtime;
    }
    public CurationDetailsPHP curationDetailsPHP;

    public FadeInOut fadeInOut;
    public CurrentPanelDistinguisher currentPanelDistinguisher;
    public LoadingImgCtrl loadingImgCtrl;
    public AddItemCurationList addItemCurationList;
    public AddItemContentsList addItemContentsList;
    public VRCursorManager vrCursorManager;
    public SoundCtrl soundCtrl;
    public WWWHelper helper;


    public void OnClickCurationButton()
    {
        soundCtrl.ClickPlay();

        if (curationDetailsPHP.curationNum.Equals(0))
        {
            DisableBoxCollider2D(mainPanel);
            fadeInOut.FadeIn(curationPanel, 0.001f);
            addItemCurationList.GetCurationList();
            currentPanelDistinguisher.CurrentPanelIs(curationPanel);
            EnableBoxCollider2D(curationPanel);
        }
        else
        {
            // Other entries stay on the current panel and pass the fixed "1" together with the
            // entry title to the contents list.
            addItemContentsList.GetCurationList("1", curationDetailsPHP.title);
        }
    }

    /// <summary>
    /// Disables every BoxCollider under the panel and zeroes the counters on the parents of the
    /// four edge colliders; each of those parents must carry a ColliderItem.
    /// </summary>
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
    /// Runs synchronously, so the curation panel's colliders come back within the same call that
    /// starts its fade. The first pass enables at most two EnableCollider_V or EnableCollider_H
    /// colliders; the second pass leaves a collider that has its own ColliderItem enabled only when
    /// both of its counters are 2, and enables every collider without one.
    /// </summary>
    private void EnableBoxCollider2D(GameObject _panel)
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

        for (int i = 0; i < bcs.Length; ++i)
        {
            if (bcs[i].name.Equals("Collider_L") || bcs[i].name.Equals("Collider_R") || bcs[i].name.Equals("Collider_T") || bcs[i].name.Equals("Collider_B"))
            {
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                bcs[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                bcs[i].enabled = false;
            }

            if (bcs[i].GetComponent<ColliderItem>() != null)
            {
                // Both counters must be 2; for example, H=2 with V=0 disables the collider.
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
                bcs[i].enabled = true;
            }
        }
    }
}
