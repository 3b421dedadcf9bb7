/*
 * Keeps this renderer hidden from start and switches it on and off in response to the TextUnHide
 * and TextHide messages.
 */
using UnityEngine;

public class TextHideTM : MonoBehaviour {

	public Renderer rend;

	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		rend.enabled = false;
	}
	void TextHide(){
		rend.enabled = false;
	}
	void TextUnHide(){
		rend.enabled = true;
	}
}
