/*
 * Rotates this object under its parent Car using that Car controller's first touchpad. Vertical
 * drag changes pitch, and horizontal drag changes yaw.
 */
using UnityEngine;

[System.Serializable]
public class RotateCamera : MonoBehaviour
{

	private
	MobileController	input;

	[Header("Camera Settings")]
	public
	float	maxAngle	= 60;
	private
	Vector2	angle		= new Vector2(20, 0);

	public virtual void Start ()
	{
		input = transform.parent.GetComponent<Car>().input;
	}

	public virtual void Update ()
	{
		Vector2 axis = input.touchpads[0].axis;
		
		angle.x -= axis.y * Time.deltaTime;
		angle.x = Mathf.Clamp( angle.x, 0, maxAngle );
		angle.y += axis.x * Time.deltaTime;
		// Yaw wraps into 0..360, so -5 becomes 355, and pitch stays between 0 and maxAngle.
		angle.y = Mathf.Repeat( angle.y, 360 );
		
		transform.localRotation = Quaternion.Euler( angle );
	}

	public virtual void Main ()
	{
	}
}
