/*
 * Unity component holding one public MediaPlayerCtrl reference; it defines no behaviour.
 */
using UnityEngine;

public class CLMedaiPlayerSphereGUI : MonoBehaviour {
	
	public MediaPlayerCtrl scrMedia;
	
}
