/*
 * Moves a CharacterController with the first joystick, jumps on the first button, and looks with
 * the first touchpad. Horizontal touch turns the body and vertical touch pitches the main camera.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{

	[Header("Input Settings")]
	public MobileController input;
	[Header("Player Settings")]
	public float	speed			= 7.5f;
	public float	jumpSpeed		= 5.5f;
	public float	gravity			= 1;
	private Vector3	moveDirection	= Vector3.zero;
	[Header("Camera Settings")]
	[Range(0, 90)]
	public float	maxAngle		= 60;
	private float	angle;

	public virtual void Start ()
	{
		Main();
	}

	public virtual void Update ()
	{
		CharacterController	controller	= GetComponent<CharacterController>();
		Vector2				axisA		= input.joysticks[0].axis;
		bool				jump		= input.buttons[0].touched;
		
		// Steering and jumping apply only on the ground. In the air the last velocity is kept
		// while gravity keeps lowering y.
		if( controller.isGrounded )
		{
			moveDirection = new Vector3( axisA.x, 0, axisA.y );
			moveDirection = transform.TransformDirection( moveDirection );
			moveDirection *= speed;
			
			if( jump ) moveDirection.y = jumpSpeed;
		}
		
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move( moveDirection * Time.deltaTime );
		
		Camera		camera	= Camera.main;
		Vector2		axisT	= input.touchpads[0].axis;
		
		// Pitch builds up from vertical touch and is held within ±maxAngle.
		angle -= axisT.y * Time.deltaTime;
		angle = Mathf.Clamp( angle, -maxAngle, maxAngle );
		transform.Rotate( 0, axisT.x * Time.deltaTime, 0 );
		camera.transform.localRotation = Quaternion.Euler( angle, 0, 0 );
	}

	public virtual void Main ()
	{
		// Start calls this once, so a gravity setting of 1 becomes 9.81.
		gravity *= 9.81f;
	}
}
