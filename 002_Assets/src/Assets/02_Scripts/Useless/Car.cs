/*
 * Drives a wheel-collider vehicle from a MobileController each frame. UpdateWheels copies each
 * physics wheel's world pose onto its graphic wheel, and VehicleMove turns joystick 0 into motor
 * torque and steering, and button 0 into full braking.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
		
	[Header ("Input Settings")]
	public MobileController input;

	[Space (8)]
	[SerializeField] WheelCollider[] steerWheels;
	[SerializeField] WheelCollider[] motorWheels;
	
	[Space (8)]
	[SerializeField] WheelCollider[] physicWheels;
	[SerializeField] Transform[] graphicWheels;
	
	[Header ("Vehicle Settings")]
	float maxTorque = 300f;
	float maxBrake = 10000f;
	[Range (0, 90)]
	float maxAngle = 30f;

	void Start ()
	{
		
	}
	
	void Update ()
	{			
		UpdateWheels ();	
		VehicleMove ();
	}
	
	void UpdateWheels ()
	{
		// physicWheels needs at least as many entries as graphicWheels, since both use the same
		// index.
		for (var i = 0; i < graphicWheels.Length; i ++) {
			Vector3 pos;
			Quaternion rot;
			
			physicWheels [i].GetWorldPose (out pos, out rot);
			
			if (graphicWheels [i].localPosition.x > 0f) {
				rot *= Quaternion.Euler (0f, 180f, 0f);
			}
			
			graphicWheels [i].position = pos;
			graphicWheels [i].rotation = rot;
		}
	}
	
	void VehicleMove ()
	{
		var axis = input.joysticks [0].axis;
		var brake = input.buttons [0].touched;

		// Accelerate
		foreach (var wheel in motorWheels) {
			// Example: axis (0.6, -0.8) gives 1 × -1 × 300 = -300. With y at 0, Mathf.Sign returns
			// 1, so a purely sideways push still drives forward.
			wheel.motorTorque = axis.magnitude * Mathf.Sign (axis.y) * maxTorque;

			if (brake) {
				wheel.brakeTorque = maxBrake;
			} else {
				wheel.brakeTorque = 0f;
			}
		}

		// Turn
		foreach (var wheel in steerWheels) {
			wheel.steerAngle = axis.x * maxAngle;
		}

	}
	
}
