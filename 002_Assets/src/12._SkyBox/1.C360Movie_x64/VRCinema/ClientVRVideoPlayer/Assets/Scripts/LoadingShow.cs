/*
 * Blinks a loading indicator: while its renderer is enabled, Update scales the material's starting
 * alpha by a sine wave; LoadingHide and LoadingUnHide switch the renderer.
 */
using UnityEngine;

public class LoadingShow : MonoBehaviour {
	public Renderer rend;
	private float twinkleVal;
	private Color originalColor;
	private Color tempColor;


	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
		rend.enabled = true;
		originalColor = rend.material.color;
		tempColor = originalColor;

	}
	
	// Update is called once per frame
	void Update () {
		if ( rend.enabled == true ) {
			// |sin(3.5t)| repeats about every 0.9 s, so alpha pulses between 0 and the original.
			twinkleVal = Mathf.Abs ( Mathf.Sin (Time.time * 3.5f) );
			tempColor.a = originalColor.a *twinkleVal;
			rend.material.color = tempColor;
		}


	}

	void LoadingHide () {
		rend.enabled = false;

	}

	void LoadingUnHide () {
		rend.enabled = true;
	}

}
