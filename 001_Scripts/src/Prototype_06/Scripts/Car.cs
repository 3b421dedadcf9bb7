/*
 * Drives a vehicle from the first joystick and first button of its MobileController. Each frame
 * the wheel meshes are first snapped to their WheelCollider poses, then torque, brake and steering
 * are written to the colliders.
 */
using UnityEngine;

[System.Serializable]
public class Car : MonoBehaviour
{

	[Header("Input Settins")]
	public MobileController input;
	[Header("Vehicle Settings")]
	public float maxTorque = 300;
	public float maxBrake = 10000;
	[Range(0, 90)]
	public float maxAngle = 30;
	[Space(8)]
	public
	WheelCollider[]	steerWheels;
	public
	WheelCollider[]	motorWheels;
	[Space(8)]
	public
	WheelCollider[]	physicWheels;
	public
	Transform[]		graphicWheels;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		UpdateWheels();
		VehicleMove();
	}

	public virtual void UpdateWheels ()
	{
		// graphicWheels[i] follows physicWheels[i], so both arrays must share one order and
		// physicWheels must be at least as long.
		for( int i = 0; i < graphicWheels.Length; i++ )
		{
			Vector3		 position	= new Vector3();
			Quaternion	 rotation	= new Quaternion();
			physicWheels[i].GetWorldPose( out position, out rotation );
			
			// Meshes on the positive local x side are turned 180 degrees about y.
			if( graphicWheels[i].localPosition.x > 0 ) rotation *= Quaternion.Euler( 0, 180, 0 );
			
			graphicWheels[i].position	= position;
			graphicWheels[i].rotation	= rotation;
		}
	}

	public virtual void VehicleMove ()
	{
		Vector2 axis = input.joysticks[0].axis;
		bool brake = input.buttons[0].touched;
		
		foreach( WheelCollider wheel in motorWheels )
		{
			// Stick length sets the amount and the forward component sets the sign: (0.6, 0.8)
			// gives 300 and (0.6, -0.8) gives -300. Mathf.Sign(0) is 1, so a purely sideways stick
			// drives forward.
			wheel.motorTorque = axis.magnitude * Mathf.Sign( axis.y ) * maxTorque;
			if( brake ) wheel.brakeTorque = maxBrake;
			else		wheel.brakeTorque = 0;
		}
		
		foreach( WheelCollider wheel in steerWheels ) wheel.steerAngle = axis.x * maxAngle;
	}

	public virtual void Main ()
	{
	}
}
