using UnityEngine;
using System.Collections;

public class CountNum : MonoBehaviour {

	void Start () {
		
		StartCoroutine (CallCountNum());
	}
	
	IEnumerator CallCountNum()
	{
		//총 방문인원수 체크를 위해 unity에서 web call 하서 집계된 수치를 가져옴
		string urlcount = "http://www.vrcontent.example/vrw/count_total.php";
		WWW wwwcount = new WWW(urlcount);
		
		yield return wwwcount;
		
		// On error the text mesh keeps its current text. On success the response body is shown as
		// is.
		if(wwwcount.error == null)
		{
			GetComponent<TextMesh>().text = wwwcount.data;
		}
	}
}
