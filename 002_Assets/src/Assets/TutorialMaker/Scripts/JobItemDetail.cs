/*
 * Handles a click on one item in the job list. It copies the item's text onto the shared job
 * label, disables the job panel's colliders, switches the current panel and fades the job panel
 * out. In Start-Scene the next panel is additionalInfoPanel, and the chosen category is saved into
 * personalInfoContainer.job as the Korean string from JobButtonManager.SendJob. In Home-Scene the
 * next panel is myInfoPanel, and only the label is refreshed through ShowJob. The collider helpers
 * reset ColliderItem counters on edge colliders when a panel is left or entered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JobItemDetail : MonoBehaviour
{
    public GameObject jobPanel;
    public GameObject job_ButtonText;
    public GameObject additionalInfoPanel;
    public GameObject myInfoPanel;

    public FadeInOut fadeInOut;

    public PersonalInfoContainer personalInfoContainer;

    public VR_JobManager vr_jobManager;

    public CurrentPanelDistinguisher currentPanelDistinguisher;

    public SoundCtrl soundCtrl;

    public void OnClickJobItemButton()
    {
        soundCtrl.ClickPlay();

        string text = transform.FindChild("JobButtonText").GetComponent<Text>().text;
        // Sets the label right away from the item's own text; in Home-Scene ShowJob below then
        // overwrites it with the localized label.
        job_ButtonText.GetComponent<Text>().text = text;

        DisableBoxCollider2D(jobPanel);

        if (SceneManager.GetActiveScene().name.Equals("Start-Scene"))
        {
            currentPanelDistinguisher.CurrentPanelIs(additionalInfoPanel);
            EnableBoxCollider2D(additionalInfoPanel);

            // part를 이용하여 채택된 직업을 넣어 준다.
            int num = System.Convert.ToInt32(this.name.Substring(7, this.name.Length - 7));
            num -= 1;
            // ShowJob must run before SendJob, because SendJob reads the index that ShowJob has
            // just stored.
            job_ButtonText.transform.parent.GetComponent<JobButtonManager>().ShowJob(num);
            personalInfoContainer.job = job_ButtonText.transform.parent.GetComponent<JobButtonManager>().SendJob();
        }
        else if (SceneManager.GetActiveScene().name.Equals("Home-Scene"))
        {
            currentPanelDistinguisher.CurrentPanelIs(myInfoPanel);
            EnableBoxCollider2D(myInfoPanel);

            // part를 이용하여 채택된 직업을 넣어 준다.
            int num = System.Convert.ToInt32(this.name.Substring(7, this.name.Length - 7));
            num -= 1;
            job_ButtonText.transform.parent.GetComponent<JobButtonManager>().ShowJob(num);
        }
        fadeInOut.FadeOut(jobPanel, 0.0010f);
    }

    private void DisableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();

        for (int i = 0; i < boxColliders.Length; i++)
        {
            boxColliders[i].enabled = false;
            string boxColliderName = boxColliders[i].name;

            if (boxColliderName.Equals("Collider_L") || boxColliderName.Equals("Collider_R") || boxColliderName.Equals("Collider_T") || boxColliderName.Equals("Collider_B"))
            {
                // Colliders named Collider_L, Collider_R, Collider_T or Collider_B need a
                // ColliderItem on their parent; both of its counters go back to 0 when the panel
                // is left.
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_H = 0;
                boxColliders[i].transform.parent.GetComponent<ColliderItem>().collidedNum_V = 0;
            }
        }
    }

    private void EnableBoxCollider2D(GameObject _panel)
    {
        BoxCollider[] boxColliders = _panel.GetComponentsInChildren<BoxCollider>();

        // Counts the colliders named EnableCollider_V or EnableCollider_H that get enabled; the
        // first pass enables at most the first two found and then stops.
        int enableColliderNum = 0;

        for (int i = 0; i < boxColliders.Length; i++)
        {
            string boxColliderName = boxColliders[i].name;

            if (boxColliderName.Equals("EnableCollider_V") || boxColliderName.Equals("EnableCollider_H"))
            {
                boxColliders[i].enabled = true;
                enableColliderNum += 1;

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

            if (boxColliders[i].GetComponent<ColliderItem>() != null)
            {
                // This collider ends enabled only when both counters are 2. With H = 2 and V = 1
                // the first test is true and it is disabled; the else-if is reached only when both
                // counters are 2.
                if ((!boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || !boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    boxColliders[i].enabled = false;
                }
                else if ((boxColliders[i].GetComponent<ColliderItem>().collidedNum_H.Equals(2) || boxColliders[i].GetComponent<ColliderItem>().collidedNum_V.Equals(2)))
                {
                    boxColliders[i].enabled = true;
                }
            }
            else
            {
                // Any collider whose object has no ColliderItem of its own ends this pass enabled.
                boxColliders[i].enabled = true;
            }
        }
    }
}
