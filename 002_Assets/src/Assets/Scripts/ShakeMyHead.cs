using UnityEngine;

// 일반 카메라 모드(camMode 2)에서 폰을 움직여 둘러보는 머리 회전 (VR 카메라 모드에서는 꺼 둔다).
// 회전은 기기의 자이로가 하므로 여기서는 다른 스크립트가 쓰는 상태만 가진다 (기기 없는 실행).
public class ShakeMyHead : MonoBehaviour {
	// 카메라를 옮길 때 움직이는 부모 (CAMERAMOVE)
	public Transform vrCameraParent;
	// MAP 오브젝트가 있는 게임 콘텐츠인지
	public bool isGameContents;
	// 화면 컨트롤러 버튼을 누르고 있는지
	public bool isTouching;
}
