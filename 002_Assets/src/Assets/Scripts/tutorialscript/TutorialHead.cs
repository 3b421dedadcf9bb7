using UnityEngine;

public class TutorialHead : MonoBehaviour {

	float headAngle;
	
	// Update is called once per frame
	void Update () {
		// Swings between -15 and 5 degrees about z, one cycle roughly every 1.8 s.
		headAngle = 10*Mathf.Sin (Time.time*3.5f) - 5;
		GameObject.Find ("head").transform.localRotation = Quaternion.Euler (0, 0, headAngle);
	}
}
