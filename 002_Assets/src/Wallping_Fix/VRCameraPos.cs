/*
 * Keeps this object aligned with a VR camera. Start picks one of two cameras from the isGearVR
 * setting, and each physics step copies that camera's rotation, plus either its own position or
 * its rig's grandparent position.
 */
using UnityEngine;

public class VRCameraPos : MonoBehaviour {

	public GameObject vrCamera;

	public GameObject vrCamera_fibrum;
	public GameObject vrCamera_gearVR;

	void Start () {
		if( Load.LoadBool("isGearVR") )
		{
			vrCamera = vrCamera_gearVR;
		}
		else
		{
			vrCamera = vrCamera_fibrum.transform.FindChild("VR_Camera").FindChild("VRCamera").gameObject;
		}
	}

	void FixedUpdate ()
	{
		this.transform.eulerAngles = vrCamera.transform.eulerAngles;

		if( Load.LoadBool("isGearVR") )
		{
			this.transform.position = vrCamera.transform.position;
		}
		else
		{
			this.transform.position = vrCamera.transform.parent.parent.position;
		}
	}
}
