using UnityEngine;

// 마지막으로 받은 콘텐츠 목록 (contents_list.php의 json 문자열): 구매 내역 화면이 콘텐츠 정보를 찾을 때 쓴다
public class DataContainer : MonoBehaviour {
	public string contentsListStr;
}
