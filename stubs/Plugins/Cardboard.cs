// Stand-in for the Google Cardboard SDK for Unity (0.5/0.6): the Cardboard.SDK object and its VR mode (stereo view on
// or off). The headset's rendering and sensors are devices: the mode is only kept.
using System.Linq;
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	static Cardboard sdk;
	public bool VRModeEnabled = true;

	// as the SDK: the scene's Cardboard object, else a new one
	public static Cardboard SDK
	{
		get
		{
			if (sdk == null) sdk = Engine.AllObjects().SelectMany(g => g.GetComponents<Cardboard>()).FirstOrDefault();
			if (sdk == null) sdk = new GameObject("Cardboard").AddComponent<Cardboard>();
			return sdk;
		}
	}
}
