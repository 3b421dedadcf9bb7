/*
 * A marker that slides along VBar. Every frame it sends Gseek to the camera bundle, and MoveNowBar
 * maps a 0–1 value onto the bar's width.
 */
using UnityEngine;

public class VNowBar : MonoBehaviour {
	
	float barscale;
	Vector3 pos;
	Vector3 temp;
	GameObject vBar;
	GameObject camerabundle;
	
	void Start () {
		vBar = GameObject.Find("VBar");
		camerabundle = GameObject.FindWithTag("CameraBundle");
		barscale = vBar.transform.localScale.x;
		pos = vBar.transform.localPosition;
		temp.x = pos.x - barscale/2;
		temp.z = pos.z - 0.02f;
	}
	
	void Update () {
		camerabundle.SendMessage("Gseek");
	}

	void MoveNowBar (float nowpoint){
		// With barscale 2 and VBar at x 0, temp.x is -1. A value of 0.5 therefore lands at x 0,
		// the centre.
		transform.localPosition = new Vector3(nowpoint*barscale + temp.x, pos.y, temp.z);
	}
}
