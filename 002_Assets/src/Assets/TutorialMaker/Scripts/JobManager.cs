/*
 * Drives the job panel's title and back button. Start sets the title text from the system
 * language. The back button plays a click, disables the job panel's colliders, fades the panel
 * out, marks myInfoPanel as current and re-enables that panel's colliders one second later through
 * a coroutine. The collider rules match those in JobItemDetail, except that enabling waits before
 * it runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JobManager : MonoBehaviour {
    public FadeInOut fadeInOut;
    public ObjectMovementCtrl objectMovementCtrl;
    public GameObject myInfoPanel;
    public GameObject jobPanel;
    public Text jobText;

    public CurrentPanelDistinguisher currentPanelDistinguisher;

    public SoundCtrl soundCtrl;

    /// <summary>
    /// Passed unchanged to FadeInOut.FadeOut; it is the same value JobItemDetail passes when it
    /// closes this panel.
    /// </summary>
    float fadeSpeed = 0.0010f;

    void Start()
    {
        LanguageSet();
    }

    public void OnClickBackButton()
    {
        soundCtrl.ClickPlay();

        DisableBoxCollider2D(jobPanel);
        fadeInOut.FadeOut(jobPanel, fadeSpeed);

        currentPanelDistinguisher.CurrentPanelIs(myInfoPanel);
        // Runs as a coroutine so that the one-second wait does not block this method; Unity stops
        // the coroutine if this GameObject is deactivated during the wait.
        StartCoroutine(EnableBoxCollider2D(myInfoPanel));
    }

    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < boxColliders.Length; i++)
        {
            boxColliders[i].enabled = false;
            string boxColliderName = boxColliders[i].name;

            // Edge colliders need a ColliderItem on their parent; its horizontal and vertical
            // counters are reset to 0 when the job panel closes.
            if (boxColliderName.Equals("Collider_L") || boxColliderName.Equals("Collider_R") || boxColliderName.Equals("Collider_T") || boxColliderName.Equals("Collider_B"))
            {
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    private IEnumerator EnableBoxCollider2D(GameObject _panel)
    {
        // WaitForSeconds counts scaled time, so while Time.timeScale is 0 the colliders are not
        // re-enabled.
        yield return new WaitForSeconds(1.0f);

        BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();

        int enableColliderNum = 0;
        for(int i=0; i<boxColliders.Length;i++)
        {
            string boxColliderName = boxColliders[i].name;

            if (boxColliderName.Equals("EnableCollider_V") || boxColliderName.Equals("EnableCollider_H"))
            {
                boxColliders[i].enabled = true;
                enableColliderNum += 1;

                // Stops after the second EnableCollider_V or EnableCollider_H found, so any
                // further ones are left alone by this first pass.
                if (enableColliderNum.Equals(2))
                {
                    break;
                }
            }
        }


        for (int i = 0; i < boxColliders.Length; i++)
        {
            string boxColliderName = boxColliders[i].name;

            if (boxColliderName.Equals("Collider_L") || boxColliderName.Equals("Collider_R") || boxColliderName.Equals("Collider_T") || boxColliderName.Equals("Collider_B"))
            {
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
                boxColliders[i].enabled = false;
            }

            if(boxColliders[i].GetComponent<ColliderItem>()!= null)
            {
                // A collider with its own ColliderItem stays enabled only when both counters are
                // 2; for example, H = 2 and V = 0 disables it.
                if( (!boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)) )
                {
                    boxColliders[i].enabled = false;
                }
                else if((boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    boxColliders[i].enabled = true;
                }
            }
            else
            {
                // Any collider without a ColliderItem on its own object ends enabled.
                boxColliders[i].enabled = true;
            }
        }

    }

    void LanguageSet()
    {
        // Any language other than Korean, English or Simplified Chinese gets the English title.
        if (Application.systemLanguage.Equals(SystemLanguage.Korean))
        {
            jobText.text = "직업";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.English))
        {
            jobText.text = "JOB";
        }
        else if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            jobText.text = "工作";
        }
        else
        {
            jobText.text = "JOB";
        }
    }
}
