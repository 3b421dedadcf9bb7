using UnityEngine;

// 카메라 구분지: 기어VR 기기인지에 따라 쓸 VR 카메라(기어VR / 일반 카드보드)를 켜고 돌려준다
public class CameraDistinguisher : MonoBehaviour {
	// 기어VR 기기에서 실행 중인지 (기기 설정)
	public bool isGearVR;

	public GameObject vrCamera_fibrum;
	public GameObject vrCamera_gearVR;

	public GameObject SetVRCamera() {
		vrCamera_fibrum.SetActive(!isGearVR);
		vrCamera_gearVR.SetActive(isGearVR);
		return isGearVR ? vrCamera_gearVR : vrCamera_fibrum;
	}
}
