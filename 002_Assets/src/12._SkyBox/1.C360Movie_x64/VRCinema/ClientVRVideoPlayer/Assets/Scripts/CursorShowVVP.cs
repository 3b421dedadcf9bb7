/*
 * Renderer starts hidden; CusorHide and CusorUnHide, reached by SendMessage or BroadcastMessage,
 * switch it off and on.
 */
using UnityEngine;

public class CursorShowVVP : MonoBehaviour {
	public Renderer rend;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		rend.enabled = false;
	}
	
	void CusorHide () {
		rend.enabled = false;
	}
	
	void CusorUnHide () {
		rend.enabled = true;
	}
}
