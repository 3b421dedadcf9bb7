/*
 * Handles press and release on a UI Image. While held, the image uses alphaPressed opacity and
 * touched is true, and on release it goes back to alpha. In Home-Scene a press clears
 * vrCursorManager.isTouched and a release sets it again; in any other scene ShakeMyHead.isTouching
 * follows the press instead. Start caches the Image, so it must run before the first press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ControllerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	[Header ("Button Settings")]

	[Range (0, 1)]
	float alpha = 0.5f;
	[Range (0, 1)]
	float alphaPressed = 1.0f;
	
	Image image;

	[HideInInspector]
	public bool touched = false;

	public VRCursorManager vrCursorManager;
	public ShakeMyHead ShakeMyHead;



	void OnEnable () 
	{	Reset ();
	}
	
	void Start () 
	{	SetupBase ();
	}
	
	public void OnPointerDown (PointerEventData data)
	{
		// The guard stops repeated down events from reapplying the change; OnEnable and OnDisable
		// clear touched so the next press is accepted.
		if (touched) return;
		touched = true;
		var color = image.color;
		image.color = new Color (color.r, color.g, color.b, alphaPressed);

		if (SceneManager.GetActiveScene ().name.Equals ("Home-Scene")) {
			vrCursorManager.isTouched = false;
		} else {
			ShakeMyHead.isTouching = true;
		}
		
	}
	
	public void OnPointerUp (PointerEventData data) 
	{
		if (!touched) return;
		touched = false;
		var color = image.color;
		image.color = new Color (color.r, color.g, color.b, alpha);

		if (SceneManager.GetActiveScene ().name.Equals ("Home-Scene")) {
			vrCursorManager.isTouched = true;
		} else {
			ShakeMyHead.isTouching = false;
		}
		
	}
	
	void OnDisable () 
	{	Reset ();
	}
	
	void SetupBase ()
	{
		image = GetComponent<Image> ();
		var color = image.color;
		image.color = new Color (color.r, color.g, color.b, alpha);		
	}
	
	void Reset ()
	{	touched = false;
	}
}
