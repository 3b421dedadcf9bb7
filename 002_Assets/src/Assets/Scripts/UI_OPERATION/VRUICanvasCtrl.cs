/*
 * Keeps a VR menu canvas turned toward the viewer's heading and offers a button that turns a
 * content bundle to face where the camera points. Start first sets the button label from the
 * system language. It then chooses which camera to follow. Off GearVR, it finds that camera by a
 * child path that depends on the scene and starts a 0.02 s repeating call that copies only the
 * camera's local yaw onto this object, so the canvas stays upright.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VRUICanvasCtrl : MonoBehaviour {

    public GameObject vrCamera;
    public GameObject vrCamera_fibrum;
    public GameObject vrCamera_gearVR;
    public GameObject vruiCanvas;
    public GameObject objBundleToReset;
    public GameObject vrCameraPos;
    public Text frontButtonText;
    public SoundCtrl soundCtrl;

	// Use this for initialization
	void Start () {
        LanguageSet();

        // On the GearVR path the camera is only assigned and no repeating yaw copy is started, so
        // the canvas keeps whatever rotation it already has.
        if (Load.LoadBool("isGearVR"))
        {
            this.vrCamera = this.vrCamera_gearVR;
        }
        else
        {
            if (SceneManager.GetActiveScene().name.Equals("LoadScene"))
            {
                this.vrCamera = this.vrCamera_fibrum.transform.FindChild("VRCamera").gameObject;
            }
            else
            {
                this.vrCamera = this.vrCamera_fibrum.transform.FindChild("VR_Camera").FindChild("VRCamera").gameObject;
            }

            // The method is named by string, so renaming VRUICanvasUpdate would silently stop the
            // canvas from following.
            InvokeRepeating("VRUICanvasUpdate", 0, 0.02f);
        }
	}

    private void VRUICanvasUpdate()
    {
        this.gameObject.transform.localEulerAngles = new Vector3(0, vrCamera.transform.localEulerAngles.y, 0);
    }

    public void OnClickFrontButton()
    {
        Debug.Log("front button clicked");
        soundCtrl.ClickPlay();
        // Zeroing the parent's rotation first means the child's yaw set next is the only turn
        // left, so the bundle ends up facing the camera's world heading.
        objBundleToReset.transform.parent.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        objBundleToReset.transform.localRotation = Quaternion.Euler(new Vector3(0, vrCameraPos.transform.eulerAngles.y, 0));
    }

    private void LanguageSet()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Korean:
                frontButtonText.text = "정면 향하기";
                break;
            case SystemLanguage.English:
                frontButtonText.text = "Reset front";
                break;
            case SystemLanguage.ChineseSimplified:
                frontButtonText.text = "头前";
                break;
            default:
                frontButtonText.text = "Reset front";
                break;
        }

    }
}
