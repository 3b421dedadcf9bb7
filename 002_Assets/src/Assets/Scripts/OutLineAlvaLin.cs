/*
 * Shows or hides a menu as the cursor enters or leaves this trigger. Start parks "MenuBundle" at
 * the position of "ResetTarget2". Entry moves the menu to "MenuSpot" with its rotation and
 * broadcasts TextUnHide and CusorUnHide. Exit moves it back and broadcasts TextHide and CusorHide.
 */
using UnityEngine;

public class OutLineAlvaLin : MonoBehaviour
{

		GameObject menuSpot;

		GameObject aimBundle;
		GameObject menuBundle;
		GameObject resetTarget;

		// Use this for initialization
		void Start ()
		{
				menuSpot = GameObject.Find ("MenuSpot");
		
				aimBundle = GameObject.Find ("AimBundle");
				menuBundle = GameObject.Find ("MenuBundle");
		
				resetTarget = GameObject.Find ("ResetTarget2");
				menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;


		}
	
	
	
		void OnTriggerEnter (Collider other)
		{
			
		
				if (other.gameObject.tag == "Cursor") {
			
						menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
						menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
						menuBundle.BroadcastMessage ("TextUnHide");
						aimBundle.BroadcastMessage ("CusorUnHide");
				}
		
		
		}
	
		void OnTriggerExit (Collider other)
		{
			
		
		
				if (other.gameObject.tag == "Cursor") {
						
						// Only position is restored, so the parked menu keeps the rotation it took
						// from MenuSpot.
						menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;
			
						menuBundle.BroadcastMessage ("TextHide");
			
						aimBundle.BroadcastMessage ("CusorHide");
				}

		
		}
		
}
