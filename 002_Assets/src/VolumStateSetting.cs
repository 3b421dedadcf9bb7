/*
 * Draws the filled part of the volume bar as a box that grows from the bar's left edge. Start and
 * VolumBack size it from the saved GData.AllVolume, while VolumMove sizes it from a previewed
 * fraction.
 */
using UnityEngine;

public class VolumStateSetting : MonoBehaviour {

	float nowscale;
	float barscale;

	GameObject volumBar;
	
	Vector3 pos;
	Vector3 temp;
	Vector3 result;
	// Use this for initialization
	void Start () {

		volumBar = GameObject.Find ("VolumBar");
		
		barscale = volumBar.transform.localScale.x;
		pos = volumBar.transform.localPosition;
		temp.x = pos.x - barscale / 2;
		temp.z = pos.z - 0.01f ;

		nowscale = barscale * GData.AllVolume;

		this.transform.localScale = new Vector3 (nowscale , 0.1f , 0.004f);
		// The centre is the left edge plus half the width, so the left end stays fixed. For
		// example, a bar of width 4 at x 0 with volume 0.25 gives a box of width 1 centred at
		// -1.5.
		this.transform.localPosition = new Vector3 (temp.x + nowscale / 2 , pos.y , temp.z);



	}

	void VolumMove(float volumepercent){

		nowscale = barscale * volumepercent;
		
		this.transform.localScale = new Vector3 (nowscale , 0.1f , 0.004f);
		this.transform.localPosition = new Vector3 (temp.x + nowscale / 2 , pos.y , temp.z);

	}

	void VolumBack(){
		
		nowscale = barscale * GData.AllVolume;
		
		this.transform.localScale = new Vector3 (nowscale , 0.1f , 0.004f);
		this.transform.localPosition = new Vector3 (temp.x + nowscale / 2 , pos.y , temp.z);

	}


}
