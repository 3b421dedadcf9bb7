/*
 * Turns drags into a smoothed look axis and short taps into a pick flag. While touched, Update
 * scales the per-frame delta of the stored event data by sensitivity into a target, and axis eases
 * toward it. Release zeroes the target, and raises pick if the release is within pickThreshold
 * pixels of the press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class Touchpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

	private
	PointerEventData	eventData;
	private
	Vector3				startPosition;
	[HideInInspector]
	public
	float				sensitivity				= 25,
						pickThreshold			= 10,
						smoothing				= 0.5f;
	[HideInInspector]
	public
	bool				touched,
						pick;
	private
	bool				isPicked;
	[HideInInspector]
	public
	Vector2				axis					= Vector2.zero;
	private
	Vector2				prAxis					= Vector2.zero;
	[HideInInspector]
	public
	Vector3				touchPosition			= Vector3.zero;

	public virtual void OnEnable ()
	{
		Reset();
	}

	public virtual void OnPointerDown ( PointerEventData data )
	{
		if( touched ) return;
		
		touched			= true;
		eventData		= data;
		
		startPosition	= data.position;
		touchPosition	= data.position;
	}

	public virtual void Update ()
	{
		// pick survives one Update and is cleared on the next, so it stays set across a full
		// frame.
		if( pick )
		{
			if( isPicked )
			{
				pick		= false;
				isPicked	= false;
			}
			else isPicked = true;
		}
		
		// With smoothing 0.5 and a target of 10, axis goes 5, 7.5, 8.75.
		axis = Vector2.Lerp( axis, prAxis, smoothing );
		if( !touched ) return;
		
		prAxis = new Vector2( eventData.delta.x, eventData.delta.y ) * sensitivity;
		touchPosition = eventData.position;
	}

	public virtual void OnPointerUp ( PointerEventData data )
	{
		if( !touched ) return;
		
		touched		= false;
		prAxis		= Vector2.zero;
		
		if( ( startPosition - (Vector3)data.position ).magnitude <= pickThreshold ) pick = true;
	}

	public virtual void OnDisable ()
	{
		Reset();
	}

	public virtual void Reset ()
	{
		touched		= false;
		pick		= false;
		isPicked	= false;
		axis		= Vector2.zero;
		prAxis		= Vector2.zero;
	}
}
