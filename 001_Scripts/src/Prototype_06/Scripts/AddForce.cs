/*
 * Casts a ray from the main camera through each tap on the Player controller's first touchpad and
 * pushes the hit object if it is named Sphere.
 */
using UnityEngine;

[System.Serializable]
public class AddForce : MonoBehaviour
{

	private
	MobileController input;

	public virtual void Start ()
	{
		input = GetComponent<Player>().input;
	}

	public virtual void Update ()
	{
		if( !input.touchpads[0].pick ) return;

		Ray			ray = Camera.main.ScreenPointToRay( input.touchpads[0].touchPosition );
		RaycastHit	hit = new RaycastHit();

		// The push is the unit ray direction times 1000, so it points away from the camera.
		if( Physics.Raycast( ray, out hit, Mathf.Infinity ) && hit.collider.name == "Sphere" ) hit.rigidbody.AddForce( ray.direction * 1000 );
	}

	public virtual void Main ()
	{
	}
}
