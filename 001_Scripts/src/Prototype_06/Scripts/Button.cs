/*
 * Tracks whether a UI image is held down and shows the state through its alpha: alpha while
 * released, alphaPressed while held. Other scripts read touched, and enabling or disabling clears
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class Button : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

	private
	Image image;
	[Range(0, 1)]
	[Header("Button Settings")]
	public float	alpha			= 0.5f;
	[Range(0, 1)]
	public float	alphaPressed	= 1;
	[HideInInspector]
	public bool		touched;

	public virtual void OnEnable ()
	{
		Reset();
	}

	public virtual void Start ()
	{
		SetupBase();
	}

	public virtual void OnPointerDown ( PointerEventData data )
	{
		// Repeated presses while already held are ignored, so the pressed state is set once per
		// hold.
		if( touched ) return;
		
		touched			= true;
		Color color		= image.color;
		color.a			= alphaPressed;
		image.color		= color;
	}

	public virtual void OnPointerUp ( PointerEventData data )
	{
		if( !touched ) return;
		
		touched			= false;
		Color color		= image.color;
		color.a			= alpha;
		image.color		= color;
	}

	public virtual void OnDisable ()
	{
		Reset();
	}

	public virtual void SetupBase ()
	{
		image			= GetComponent<Image>();
		Color color		= image.color;
		color.a			= alpha;
		image.color		= color;
	}

	public virtual void Reset ()
	{
		// Clears only the flag; the image keeps whatever alpha it had.
		touched = false;
	}
}
