/*
 * Gathers the touchpad, joystick and button components under this object at Start and pushes
 * shared settings into them. Each touchpad gets sensitivity, pick threshold and smoothing, and
 * each joystick and button gets uiScale as a uniform scale. Other scripts reach the controls
 * through these arrays.
 */
using UnityEngine;

[System.Serializable]
public class MobileController : MonoBehaviour
{

	[Range(0, 2)]
	[Header("UI Settings")]
	public float	uiScale					= 1;
	[Header("Touchpad Settings")]
	public float	sensitivity				= 25;
	public float	pickThreshold			= 10;
	[Range(0, 1)]
	public float	touchpadSmoothing		= 0.5f;
	[HideInInspector]
	public Touchpad[]	touchpads;
	[HideInInspector]
	public Joystick[]	joysticks;
	[HideInInspector]
	public Button[]		buttons;

	public virtual void Start ()
	{
		SetupBase();
	}

	public virtual void Update ()
	{
	}

	public virtual void SetupBase ()
	{
		touchpads	= GetComponentsInChildren<Touchpad>();
		joysticks	= GetComponentsInChildren<Joystick>();
		buttons		= GetComponentsInChildren<Button>();
		
		foreach( Touchpad touchpad in touchpads )
		{
			touchpad.sensitivity	= sensitivity;
			touchpad.pickThreshold	= pickThreshold;
			touchpad.smoothing		= touchpadSmoothing;
		}
		
		foreach( Joystick joystick in joysticks ) joystick.transform.localScale = new Vector3( uiScale, uiScale, uiScale );
		foreach( Button button in buttons ) button.transform.localScale = new Vector3( uiScale, uiScale, uiScale );
	}

	public virtual void Main ()
	{
		// Replaces smoothing with its complement: 0.2 becomes 0.8.
		touchpadSmoothing	= 1 - touchpadSmoothing;
	}
}
