using UnityEngine;

/// <summary>
/// Opens the menu when the cursor enters this zone, only once per visit and only after the ad has
/// ended.
/// </summary>
public class MenuZoneCinema : MonoBehaviour {

	//영역에 커서가 진입했는지 체크
	private bool isLookMenu;
	
	//광고가 끝났는지 체크
	private bool isAdEnd;
	
	//메뉴 번들
	private GameObject menuBundle;
	GameObject aimBundle;
	GameObject menuSpot;

	void Start () {
		
		isLookMenu = false;
		
		//광고 끝난 상태라면 인터랙션 되도록 true 아니면 false
		if(GData.isNoAD)
		{
			isAdEnd = true;
		}
		else
		{
			isAdEnd = false;
		}
		
		menuBundle = GameObject.Find ("MenuBundle");
		aimBundle = GameObject.Find ("AimBundle");
		menuSpot = GameObject.Find ("MenuSpot");
		menuBundle.BroadcastMessage ("TextHide");
	}

	//커서가 이 영역에 들어오면 도달했다고 체크해줌
	void OnTriggerEnter(Collider other)
	{	
		if(other.gameObject.tag == "Cursor")
		{
			// isLookMenu is cleared only by MenuOut. Re-entering without leaving the outer zone
			// does nothing.
			if(isLookMenu == false && isAdEnd)
			{
				isLookMenu = true;
				
				//메뉴 번들을 이동시킴
				menuBundle.gameObject.transform.rotation = menuSpot.gameObject.transform.rotation;
				menuBundle.gameObject.transform.position = menuSpot.gameObject.transform.position;
				
				//메뉴 텍스트 노출
				menuBundle.BroadcastMessage ("TextUnHide");
				
				//AimBundle 광고 동영상 컨트롤 보여줌
				aimBundle.BroadcastMessage("CusorUnHide");
			}
		}
	}
	
	//커서가 이영역에서 나갔다고 메세지 받을때
	void MenuOut()
	{
		isLookMenu = false;
	}
	
	//광고가 끝났다고 메세지 받을때
	void ADEnd()
	{
		isAdEnd = true;
	}
	
}
