using UnityEngine;

// VrVideoPlayer의 360 영상 플레이어 (CameraBundle): 극장 플레이어(MedaiPlayerCinemaGUI)와 같은 메시지
// (Mplay, Mpause, Mstop, Mrewind, Mfoward, Mseek, Mvolume, Gseek, Bufferingval)를 받아 같은 일을 하고,
// 재생할 영상만 목록/큐레이션/내 파일에서 고른 GData.VRVURL, VRVName 이다.
public class MedaiPlayerMainSphereGUI : MedaiPlayerCinemaGUI
{
	/// <summary>
	/// Awake runs before any Start, so the Cinema fields already hold the VR video when a Start
	/// reads them.
	/// </summary>
	void Awake()
	{
		GData.CinemaVURL = GData.VRVURL;
		GData.CinemaVName = GData.VRVName;
	}
}
