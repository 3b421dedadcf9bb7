/*
 * Orbits the camera with touchpad 0 of the parent Car's input. Pitch is clamped to 0–maxAngle and
 * yaw wraps within 0–360, so 365 becomes 5.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
	
	MobileController input;
	
	[Header ("Camera Settings")]
	float maxAngle = 60f;
	Vector2 angle = new Vector2 (20f, 0f);

	void Start ()
	{			
		input = transform.parent.GetComponent<Car> ().input;
	}
	
	void Update ()
	{			
		var axis = input.touchpads [0].axis;
		
		angle.x -= axis.y * Time.deltaTime;
		angle.x = Mathf.Clamp (angle.x, 0f, maxAngle);

		angle.y += axis.x * Time.deltaTime;
		angle.y = Mathf.Repeat(angle.y, 360f);

		transform.localRotation = Quaternion.Euler (angle);
	}
	
}
