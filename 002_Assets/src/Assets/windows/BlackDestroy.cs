/*
 * Destroys the object named Black once 0.7 seconds have passed, retrying every frame.
 */
using UnityEngine;

public class BlackDestroy : MonoBehaviour {

	private float timeval;

	void Start () {
		timeval = 0;
	}
	
	void Update () {
		timeval += Time.deltaTime;
		if(timeval > 0.7)
			Destroy(GameObject.Find ("Black"));
	}
}
