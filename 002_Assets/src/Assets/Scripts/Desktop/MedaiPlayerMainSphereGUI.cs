using UnityEngine;

public class MedaiPlayerMainSphereGUI : MonoBehaviour
{
	public MediaPlayerCtrl scrMedia;
}
