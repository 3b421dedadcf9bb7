/*
 * Lets the gaze set a point on the volume bar. While the Cursor-tagged object is inside, each
 * frame casts a ray forward from the camera bundle. It turns the hit's local x into a 0–1 fraction
 * of the bar and sends it to VolumState. On exit it parks VolumTarget and has VolumState redraw
 * from GData.AllVolume.
 */
using UnityEngine;

public class VolumBar : MonoBehaviour
{
	
	/// <summary>
	/// Public and static, so other code can read the latest fraction. This class itself does not
	/// write GData.AllVolume.
	/// </summary>
	public static float iSeekvolumpoint;
	bool islookvolumbar;
	float barscale;
	GameObject volumBar, volumTarget, volumState, camerabundle;
	
	Vector3 pos;
	Vector3 temp;
	Vector3 result;
	
	void Start ()
	{
		
		volumBar = GameObject.Find ("VolumBar");
		volumState = GameObject.Find ("VolumState");
		volumTarget = GameObject.Find ("VolumTarget");
		camerabundle = GameObject.FindWithTag ("CameraBundle");
		
		iSeekvolumpoint = 0f;
		islookvolumbar = false;
		barscale = volumBar.transform.localScale.x;
		pos = volumBar.transform.localPosition;
		temp.x = pos.x - barscale / 2;
		temp.y = pos.y;
		temp.z = pos.z - 0.02f;
		// Places VolumTarget at local (0, 20, 0), the same position used on exit.
		volumTarget.transform.localPosition = new Vector3 (0, 20f, 0);
		volumState.SendMessage ("VolumBack");
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Cursor") {
			islookvolumbar = true;
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Cursor") {
			islookvolumbar = false;
			volumTarget.transform.localPosition = new Vector3 (0, 20f, 0);
			volumState.SendMessage ("VolumBack");
		}
	}

	void Update ()
	{
		if (islookvolumbar == true) {

			Vector3 fwd = camerabundle.transform.TransformDirection (Vector3.forward);
			RaycastHit hit;

			if (Physics.Raycast (camerabundle.transform.position, fwd, out hit, GData.RayCastLong)) {

				pos = hit.point;
				volumTarget.transform.position = new Vector3 (pos.x, pos.y, pos.z);
				// Only the hit's local x is kept. y and z are snapped to the bar's row, just in
				// front of it.
				volumTarget.transform.localPosition = new Vector3 (volumTarget.transform.localPosition.x, temp.y, temp.z);
				// For example, with barscale 4 and the bar at x 0, a target at x 1 gives (1+2)/4 =
				// 0.75. The left edge gives 0 and the right edge gives 1.
				iSeekvolumpoint = (volumTarget.transform.localPosition.x - volumBar.transform.localPosition.x + barscale / 2f) / barscale;
				volumState.SendMessage ("VolumMove", iSeekvolumpoint);
			}
		}
	}
}
