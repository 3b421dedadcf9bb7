/*
 * Runs a floating on-screen stick. A press moves both child images to the touch point and fades
 * them in. Dragging moves the stick within a radius and sets axis. Release recenters the stick,
 * zeroes axis and fades the images out, stopping the opposite fade by name first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[System.Serializable]
public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
{

	private
	Animator	anim;
	private
	Transform	joystick,
				stick;
	private
	Vector3		startPosition		= Vector3.zero,
				deltaPosition		= Vector3.zero;
	private
	float		radius				= 58;
	[Range(0, 1)]
	[Header("Joystick Settings")]
	public
	float		radiusScale			= 0.9f;
	public
	float		fadeInSpeed			= 25,
				fadeOutSpeed		= 1;
	[HideInInspector]
	public
	bool		touched;
	[HideInInspector]
	public
	Vector2		axis				= Vector2.zero;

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
		if( touched ) return;
		
		touched			= true;
		
		StopCoroutine( "FadeOut" );
		StartCoroutine( "FadeIn" );
		
		startPosition	= data.position;
		joystick.position	= data.position;
		stick.position		= data.position;
	}

	public virtual void OnDrag ( PointerEventData data )
	{
		if( !touched ) return;
		
		// The offset is clamped to radius, so the axis length is at most 1: with radius 50, a drag
		// of (100, 0) gives (1, 0).
		deltaPosition	= Vector3.ClampMagnitude( data.position - (Vector2)startPosition, radius );
		stick.position	= startPosition + deltaPosition;
		axis			= new Vector2( deltaPosition.x / radius, deltaPosition.y / radius );
	}

	public virtual void OnPointerUp ( PointerEventData data )
	{
		if( !touched ) return;
		
		touched			= false;
		
		StopCoroutine( "FadeIn" );
		StartCoroutine( "FadeOut" );
		
		stick.position	= startPosition;
		axis			= Vector2.zero;
	}

	public virtual void OnDisable ()
	{
		Reset();
	}

	public virtual void SetupBase ()
	{
		Transform	trans		= transform;
		// Child 0 must be the base and child 1 the stick; both start invisible.
		joystick				= trans.GetChild( 0 );
		stick					= trans.GetChild( 1 );
		Color colorJ			= joystick.GetComponent<Image>().color;
		colorJ.a				= 0;
		joystick.GetComponent<Image>().color		= colorJ;
		Color colorS			= stick.GetComponent<Image>().color;
		colorS.a				= 0;
		stick.GetComponent<Image>().color			= colorS;
		
		anim					= GetComponent<Animator>();
		// The radius is half the base height times the scales: height 128, parent Canvas scale
		// factor 1, local scale 1 and radiusScale 0.9 give 57.6.
		radius					= joystick.GetComponent<RectTransform>().sizeDelta.y * 0.5f * trans.parent.GetComponent<Canvas>().scaleFactor * transform.localScale.y * radiusScale;
	}

	public virtual void Reset ()
	{
		touched		= false;
		axis		= Vector2.zero;
	}

	public virtual IEnumerator FadeIn ()
	{
		Image imageJ		= joystick.GetComponent<Image>();
		Image imageS		= stick.GetComponent<Image>();
		// f runs past 1 while alpha is clamped, so full opacity is held for a few frames. At speed
		// 25 and 60 fps each frame adds about 0.42.
		for( float f = 0 ; f < 1.5f ; f += Time.deltaTime * fadeInSpeed )
		{
			float a = Mathf.Clamp( f, 0, 1 );
			Color colorJ	= imageJ.color;
			colorJ.a		= a;
			imageJ.color	= colorJ;
			Color colorS	= imageS.color;
			colorS.a		= a;
			imageS.color	= colorS;
			
			yield return null;
		}
	}

	public virtual IEnumerator FadeOut ()
	{
		Image imageJ		= joystick.GetComponent<Image>();
		Image imageS		= stick.GetComponent<Image>();
		// At speed 1, alpha reaches 0 after about one second, and the loop then runs half a second
		// more at 0.
		for( float f = 1 ; f > -0.5f ; f -= Time.deltaTime * fadeOutSpeed )
		{
			float a = Mathf.Clamp( f, 0, 1 );
			Color colorJ	= imageJ.color;
			colorJ.a		= a;
			imageJ.color	= colorJ;
			Color colorS	= imageS.color;
			colorS.a		= a;
			imageS.color	= colorS;
			
			yield return null;
		}
	}
}
