/*
 * On each physics step, unless the saved isGearVR flag is set, the screen orientation is matched
 * to the device when it is held in landscape left or right; any other device orientation leaves
 * the screen unchanged.
 */
using UnityEngine;

public class MobileOrientationManager : MonoBehaviour {
	void FixedUpdate () {
		if(!Load.LoadBool("isGearVR"))
		{
			if(Input.deviceOrientation.Equals(DeviceOrientation.LandscapeLeft))
			{
				if(!Screen.orientation.Equals(ScreenOrientation.LandscapeLeft))
				{
					Screen.orientation = ScreenOrientation.LandscapeLeft;
				}
			}
			if(Input.deviceOrientation.Equals(DeviceOrientation.LandscapeRight))
			{
				if(!Screen.orientation.Equals(ScreenOrientation.LandscapeRight))
				{
					Screen.orientation = ScreenOrientation.LandscapeRight;
				}	
			}
		}
	}
}
