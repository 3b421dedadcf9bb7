/*
 * Two-layer progress bar: both images start empty; loadingStart fills the back fully and the front
 * to the given 0–1 fraction.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingFront : MonoBehaviour {

	public Image loadingFront;
	public Image loadingBack;

	// Use this for initialization
	void Start () {
		loadingFront.fillAmount = 0f;
		loadingBack.fillAmount = 0f;
	}

	private void loadingStart(float LoadPercent){
		loadingFront.fillAmount = LoadPercent;
		loadingBack.fillAmount = 1;
	}

}
