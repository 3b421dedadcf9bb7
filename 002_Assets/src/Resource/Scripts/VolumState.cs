/*
 * Draws the filled part of the volume bar as a strip anchored at VolumBar's left edge. Its width
 * is VolumBar's width times a fraction.
 */
using UnityEngine;

public class VolumState : MonoBehaviour
{
	
	float nowscale;
	float barscale;
	Vector3 pos;
	Vector3 temp;
	Vector3 result;
	GameObject volumBar;
	
	void Start ()
	{
		
		nowscale = 0f;
		volumBar = GameObject.Find ("VolumBar");
		barscale = volumBar.transform.localScale.x;
		pos = volumBar.transform.localPosition;
		temp.x = pos.x - barscale / 2;
		temp.z = pos.z - 0.01f;
	}
	
	void VolumMove (float volumepercent)
	{
		nowscale = barscale * volumepercent;
		transform.localScale = new Vector3 (nowscale, 0.05f, 0.004f);
		// For example, with barscale 4 at x 0, temp.x is -2. A value of 0.25 gives width 1 centred
		// at -1.5, covering -2 to -1.
		transform.localPosition = new Vector3 (temp.x + nowscale / 2, pos.y, temp.z);
	}
	
	void VolumBack ()
	{
		// Same layout as VolumMove, but it uses the stored GData.AllVolume instead of a passed
		// value.
		nowscale = barscale * GData.AllVolume;
		transform.localScale = new Vector3 (nowscale, 0.05f, 0.004f);
		transform.localPosition = new Vector3 (temp.x + nowscale / 2, pos.y, temp.z);
	}
}
