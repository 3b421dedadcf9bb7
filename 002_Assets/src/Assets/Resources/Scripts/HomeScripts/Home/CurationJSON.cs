/*
 * Loads the two curation lists from the server into static arrays that CurationButton and
 * MoveScene read by index. Start allocates nine slots per array and starts both downloads at the
 * same time. For each of the first nine entries, each coroutine stores the title, category and
 * video URL, loads that entry's main image into a sprite on the "lad"/"rad" object, and writes the
 * shortened title to the "lovt"/"rovt" text. The slots fill one by one as each image arrives, so a
 * slot read before its entry finishes is still null.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections;
using SimpleJSON;

public class CurationJSON : MonoBehaviour {
	
	public static string[] LeftName;	//서버에서 가져온 제목
	public static string[] LeftWhere;	//서버에서 가져온 동영상 종류
	public static string[] LeftURL;		//서버에서 가져온 동영상 주소
	public static string[] RightName;	//서버에서 가져온 제목
	public static string[] RightWhere;	//서버에서 가져온 동영상 종류
	public static string[] RightURL;	//서버에서 가져온 동영상 주소

	void Start () {

		// The fixed size of 9 matches the loop bound in both coroutines. More entries in the
		// response are ignored.
		LeftName = new string[9];
		LeftWhere = new string[9];
		LeftURL = new string[9];
		RightName = new string[9];
		RightWhere = new string[9];
		RightURL = new string[9];

		//데이터 받아오기 시작
		StartCoroutine(LeftJSONdata());

		//데이터 받아오기 시작
		StartCoroutine(RightJSONdata());

	}
	
	IEnumerator LeftJSONdata()
	{
		string url = "http://www.vrcontent.example/vrw/curation_n.php";
		
		WWW wwwc = new WWW(url);
		
		yield return wwwc;
		
		// On a failed request the arrays stay allocated but all-null.
		if(wwwc.error == null)
		{
			JSONNode datac_left = JSON.Parse(wwwc.data);
			
			for(int i=0;i<9;i++)
			{
				// Uses the title for GData.MyLanguage and falls back to the English title when
				// that lookup casts to null.
				LeftName[i] = (string)datac_left[i]["title_"+GData.MyLanguage] ?? (string)datac_left[i]["title_en"];
				LeftWhere[i] = (string)datac_left[i]["bigop"];
				LeftURL[i] = (string)datac_left[i]["video_url"];

				// The loop waits for each image before going on to the next entry, so the category
				// and URL for later slots arrive only after the earlier images.
				WWW request = new WWW((string)datac_left[i]["main_img"]); yield return request; if (request.isDone)
				{ 
					Sprite image = Sprite.Create (request.texture, new Rect(0,0,request.texture.width,request.texture.height),new Vector2(0.5f,0.5f));
					GameObject.Find ("lad"+i).GetComponent<SpriteRenderer>().sprite = image;
				}
				
				string titletmp = (string)datac_left[i]["title_"+GData.MyLanguage] ?? (string)datac_left[i]["title_en"];
				// Reads the title again for the label and shortens it with the same English-only
				// rule as CurationButton.CutName.
				GameObject.Find ("lovt"+i).GetComponent<TextMesh>().text = CutName (titletmp.Replace("\\n"," "));
			}
			
		}
	}
	
	IEnumerator RightJSONdata()
	{
		string url = "http://www.vrcontent.example/vrw/curation_p.php";
		
		WWW wwwc = new WWW(url);
		
		yield return wwwc;
		
		if(wwwc.error == null)
		{
			JSONNode datac_right = JSON.Parse(wwwc.data);
			
			for(int i=0;i<9;i++)
			{
				// Same steps as the left list, writing to the right arrays and the "rad"/"rovt"
				// objects.
				RightName[i] = (string)datac_right[i]["title_"+GData.MyLanguage] ?? (string)datac_right[i]["title_en"];
				RightWhere[i] = (string)datac_right[i]["bigop"];
				RightURL[i] = (string)datac_right[i]["video_url"];

				WWW request = new WWW((string)datac_right[i]["main_img"]); yield return request; if (request.isDone)
				{ 
					Sprite image = Sprite.Create (request.texture, new Rect(0,0,request.texture.width,request.texture.height),new Vector2(0.5f,0.5f));
					GameObject.Find ("rad"+i).GetComponent<SpriteRenderer>().sprite = image;
				}

				string titletmp = (string)datac_right[i]["title_"+GData.MyLanguage] ?? (string)datac_right[i]["title_en"];
				GameObject.Find ("rovt"+i).GetComponent<TextMesh>().text = CutName (titletmp.Replace("\\n"," "));
			}
			
		}
	}
	
	//영어일 때 컨텐츠 이름 줄이기
	private string CutName(string NameString)
	{

		if(GData.MyLanguage == "en")
		{
			if(NameString.Length > 20)
			{
				NameString = NameString.Substring (0,20)+"..";
			}
			else if(NameString.Length > 10)
			{
				NameString = NameString.Substring (0,10)+"..";
			}


		}
		return NameString;
	}
}
