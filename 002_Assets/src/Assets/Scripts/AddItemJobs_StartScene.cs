using UnityEngine;
using UnityEngine.UI;
using LitJson;

/// <summary>
/// Has no behaviour: Start and Update are empty.
/// </summary>
public class AddItemJobs_StartScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}


}
