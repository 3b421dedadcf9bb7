/*
 * Runs once at Start. It pushes shared sensitivity, tap threshold and smoothing values into each
 * listed Touchpad, and sets the local scale of each listed joystick and button to uiScale.
 */
using UnityEngine;

public class MobileController : MonoBehaviour {
	public Touchpad[] touchpads;
	public Joystick[] joysticks;
	public ControllerButton[] buttons;

	[Header ("UI Settings")]
	[Range (0f, 2f)]
	private float uiScale = 1f;

	[Header ("Touchpad Settings")]
	private float sensitivity = 25;
	private float pickThreshold = 10;
	[Range (0f, 1f)]
	private float touchpadSmoothing = 0.5f;
	void Start () {
		// Inverted so the stored value becomes the per-frame Lerp factor that Touchpad uses: 0.5
		// stays 0.5, and 0.2 would become 0.8.
		touchpadSmoothing = 1f - touchpadSmoothing;
        SetupBase ();
	}
	private void SetupBase () {
		foreach (Touchpad touchpad in touchpads) {
			touchpad.sensitivity = sensitivity;
			touchpad.pickThreshold = pickThreshold;
			touchpad.smoothing = touchpadSmoothing;
		}
		foreach (Joystick joystick in joysticks) {
			joystick.transform.localScale = new Vector3(uiScale, uiScale, uiScale);
		}
		foreach (ControllerButton button in buttons) {
			button.transform.localScale = new Vector3(uiScale, uiScale, uiScale);	
		}
	}
}
