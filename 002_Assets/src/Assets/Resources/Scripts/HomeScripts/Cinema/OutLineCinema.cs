using UnityEngine;

/// <summary>
/// Outer trigger wider than the menu zone. Leaving it puts the menu back at ResetTarget2, hides
/// texts and controls, and tells MenuZone so the menu can open again.
/// </summary>
public class OutLineCinema : MonoBehaviour {
	
	//메뉴 상하좌우를 위해 만든 RayCast의 영역보다 넓은 영역을 만들고 거기에 커서가 나갈 때
	//메뉴는 처음 위치로 복귀 시킨다.
	
	private GameObject menuZone;
	GameObject aimBundle;
	GameObject menuBundle;
	GameObject resetTarget;

	void Start () {
		
		menuZone = GameObject.Find ("MenuZone");
		aimBundle = GameObject.Find ("AimBundle");
		menuBundle = GameObject.Find ("MenuBundle");
		resetTarget = GameObject.Find ("ResetTarget2");
		menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;
	}
	
	//커서가 영역 밖으로 나갈 때
	void OnTriggerExit(Collider other)
	{	
		if(other.gameObject.tag == "Cursor")
		{
			
			//메뉴 원래 위치
			menuBundle.gameObject.transform.position = resetTarget.gameObject.transform.position;
			menuBundle.gameObject.transform.rotation = resetTarget.gameObject.transform.rotation;
			
			//메뉴 텍스트 숨김
			menuBundle.BroadcastMessage ("TextHide");
			
			//AimBundle 광고 동영상 컨트롤 숨김
			aimBundle.BroadcastMessage("CusorHide");
			
			//메뉴 존 커서 나갔다고 알림
			menuZone.SendMessage ("MenuOut");
		}
	}
	
}
