using UnityEngine;

public class SkyboxRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Grows by 0.2 per second of game time, on the scene's shared skybox material.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * 0.2f);
	
	}
}
