/*
 * Acts as a gaze button on the home curation list. When the cursor trigger stays inside it for
 * GData.HomeButtonTimeLimit seconds, it runs GoCuration. GoCuration fetches ad data, then takes
 * the entry at myListNum from CurationJSON's left or right arrays, chosen by myListDirection. It
 * copies that entry's URL and shortened name into GData and loads the scene that matches the
 * entry's category string. For the cinema category it also shows the loading UI and keeps the load
 * operation, so Update can report its progress each frame. The button relies on CurationJSON
 * having already filled its static arrays.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class CurationButton : MonoBehaviour {
	
	public  int myListNum;		//왼쪽 리스트인지 오른쪽 리스트 인지를 받아놨다가 내가 읽을 리스트를 선별해내기 위해
	public string myListDirection;	//다시 말해 가져온 JSON을 파싱해서 LEFT RIGHT를 구분.
	
	/// <summary>
	/// Seconds the cursor has stayed inside without leaving. It is reset on exit and after firing.
	/// </summary>
	private float lookTime;

	//Cursor 안에 발사되는 RayCast에 이 버튼(영역)이 진입했는지 체크
	private bool isLookButton;
	
	private GameObject cursor;
	
	//AimBundle 안에 Cursor와 Loading UI
	GameObject aimBundle;
	private GameObject cursorFront;
	private GameObject loadingFront;
	private GameObject loadingPercent;
	private GameObject loadingVideoName;
	
	//코루틴에서 다음 씬을 비동기처리 할때 사용
	AsyncOperation async = null;
	
	void Start()
    {
		lookTime = 0.0f;
		isLookButton = false;
		cursor = GameObject.Find ("Cursor");
		aimBundle = GameObject.Find ("AimBundle");
		cursorFront = GameObject.Find("CursorFront");
		loadingFront = GameObject.Find ("LoadingFront");
		loadingPercent = GameObject.Find ("LoadingPercent");
		loadingVideoName = GameObject.Find ("LoadingVideoName");
		async = null;
		loadingPercent.GetComponent<TextMesh>().text = string.Empty;
		loadingVideoName.GetComponent<TextMesh>().text = string.Empty;
    }
	
	/// <summary>
	/// The getvideo endpoint used to turn YouTube-style links into a playable URL before loading a
	/// scene.
	/// </summary>
	string serverGetVideoFile = "http://www.vrcontent.example/vrw/unity/getvideo.php";

    //해당 버튼(영역) 안에 커서가 발사하는 RayCast가 들어왔을 때
	// 들어왔을 때만 상태를 체크
	
	void Update () {
		
		if(async != null)
		{
			// async.progress 로딩된 정도 (progress 0~0.9) (0~90%),로딩이 90%가 되면 완료
			loadingFront.SendMessage("loadingStart",async.progress);
			// Example: a progress of 0.45 shows "(45 % )" after the language label.
			float value = async.progress*100.0f;
			loadingPercent.GetComponent<TextMesh>().text = GData.MyLanguagePack[19]+" ("+(int)value+" % )";
		}


		if(isLookButton)
		{
			//안에 들어온 상태에서 시작
			lookTime += Time.deltaTime;
			
			//홈에서 CurationButton 에서는 GData.HomeButtonTimeLimit 파일 맨 밑 라인을 확인
			if(lookTime >= GData.HomeButtonTimeLimit)
			{	
				//시간이 다 되었을 때 버튼이 실행시킬 명령을 실행
				StartCoroutine(GoCuration());
				// Clearing both values stops GoCuration from starting again on the next frame.
				// Firing again needs a new exit and enter.
				lookTime = 0.0f;
				isLookButton = false;
			}
		}
	}
		
	//Ray Cast가 버튼(Cube)안으로 들어왔을 때 Ray Cast가 다른 상태가 되었었다면 true,false 변경
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Cursor")
		{
			// Passes the same time limit that Update counts against, so the cursor's lock-on
			// indicator and the trigger line up.
			cursorFront.SendMessage("LockOn",GData.HomeButtonTimeLimit);
			isLookButton = true;
		}
	}
	
	//Ray Cast가 버튼(Cube)을 벗어났을 때 상태가 true였다면 false,true 변경
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Cursor")
		{
			cursorFront.SendMessage("LockOff");
			// Resetting the timer means a partial gaze does not carry over to the next entry.
			lookTime = 0.0f;
			isLookButton = false;
		}
	}
	
	//버튼에 타이머가 다 됐을 때 할 일 코루틴으로 호출됨
	IEnumerator GoCuration()
	{	
		string urlad = "http://www.vrcontent.example/vrw/ad.php";		
		WWW wwwad = new WWW(urlad);

		yield return wwwad;

		// The response is parsed without checking for an error. If parsing gives null,
		// GData.ADVURL keeps its earlier value.
		JSONNode data_ad = JSON.Parse(wwwad.data);

		if(data_ad != null)
			GData.ADVURL = (string)data_ad[0]["ad_url"];
		// Records the scene the user left from before a new one loads.
		GData.whereAreYouCuration = Application.loadedLevelName;

		if(this.myListDirection == "L")
		{
			
			
			// The categories are exact string matches. An entry that matches none loads no scene,
			// and the routine only moves the cursor at the end.
			if(CurationJSON.LeftWhere[myListNum] == "360동영상")
			{
				
				GData.VRVURL = CurationJSON.LeftURL[myListNum];
				// The replaced text is a literal backslash followed by n in the title, turned into
				// a space before CutName shortens it.
				GData.VRVName = CutName (CurationJSON.LeftName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("VrVideoPlayer");
			}
			else if(CurationJSON.LeftWhere[myListNum] == "극장모드")
			{
				
			
				GData.CinemaVURL = CurationJSON.LeftURL[myListNum];
				
				if(GData.CinemaVURL.Contains ("youtu"))
				{
					// The server's reply body replaces the stored URL outright, with no error
					// check on the request.
					string urlyt = serverGetVideoFile + "?videoid=" + GData.CinemaVURL + "&type=Download";
					WWWForm form = new WWWForm();
					form.AddField("key", "youtubeDownloader");
					WWW wwwyt = new WWW(urlyt, form);
					yield return wwwyt;
					string result = wwwyt.text;

					GData.CinemaVURL = result;
				}
				
				GData.CinemaVName = CutName (CurationJSON.LeftName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 15.5f;

				// Moves AllObject up 50 units and, outside VR mode, enlarges LoadingBack before
				// the loading UI is shown.
				GameObject.Find ("AllObject").transform.localPosition = new Vector3(0,50,0);

				
				if(!Cardboard.SDK.VRModeEnabled)
				{
					GameObject.Find ("LoadingBack").transform.localScale = new Vector3(4,4,0.01f);
				}
				
				aimBundle.BroadcastMessage("CusorHide");
				
				aimBundle.BroadcastMessage("LoadingUnHide");
				
				loadingFront.SendMessage("loadingStart",0.0f);
				loadingPercent.GetComponent<TextMesh>().text = GData.MyLanguagePack[19]+" (0 % )";
				loadingVideoName.GetComponent<TextMesh>().text = GData.CinemaVName;
	
	
				// Keeping this handle is what makes Update draw the progress. The other categories
				// throw their handles away, so they show no progress.
				async = Application.LoadLevelAsync("Cinema");
	
				yield return async;
			}
			else if(CurationJSON.LeftWhere[myListNum] == "TV/영화")
			{

				GData.TvMovieVURL = CurationJSON.LeftURL[myListNum];

				if(GData.TvMovieVURL.Contains ("youtu"))
				{
					string urlyt = serverGetVideoFile + "?videoid=" + GData.TvMovieVURL + "&type=Download";
					WWWForm form = new WWWForm();
					form.AddField("key", "youtubeDownloader");
					WWW wwwyt = new WWW(urlyt, form);
					yield return wwwyt;
					string result = wwwyt.text;
					GData.TvMovieVURL = result;
				}
				
				GData.TvMovieVName = CutName (CurationJSON.LeftName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("TvMoviePlayer");
			}
			else if(CurationJSON.LeftWhere[myListNum] == "마인드트레이닝")
			{
				GData.MindTVURL = CurationJSON.LeftURL[myListNum];
				GData.MindTVName = CurationJSON.LeftName[myListNum].Replace("\\n"," ");
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("MindTraining");
			}
		}
		else
		{
			
			if(CurationJSON.RightWhere[myListNum] == "360동영상")
			{
				GData.VRVURL = CurationJSON.RightURL[myListNum];
				GData.VRVName = CutName (CurationJSON.RightName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("VrVideoPlayer");
			}
			else if(CurationJSON.RightWhere[myListNum] == "극장모드")
			{
			

				GData.CinemaVURL = CurationJSON.RightURL[myListNum];
				
				if(GData.CinemaVURL.Contains ("youtu"))
				{
					string urlyt = serverGetVideoFile + "?videoid=" + GData.CinemaVURL + "&type=Download";
					WWWForm form = new WWWForm();
					form.AddField("key", "youtubeDownloader");
					WWW wwwyt = new WWW(urlyt, form);
					yield return wwwyt;
					string result = wwwyt.text;
					GData.CinemaVURL = result;
				}
				
				GData.CinemaVName = CutName (CurationJSON.RightName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 15.5f;

				GameObject.Find ("AllObject").transform.localPosition = new Vector3(0,50,0);
				if(!Cardboard.SDK.VRModeEnabled)
				{
					GameObject.Find ("LoadingBack").transform.localScale = new Vector3(4,4,0.01f);
				}
				
				aimBundle.BroadcastMessage("CusorHide");
				aimBundle.BroadcastMessage("LoadingUnHide");
				
				loadingFront.SendMessage("loadingStart",0.0f);
				loadingPercent.GetComponent<TextMesh>().text = GData.MyLanguagePack[19]+" (0 % )";
				loadingVideoName.GetComponent<TextMesh>().text = GData.CinemaVName;
				
				
				async = Application.LoadLevelAsync("Cinema");
				
				yield return async;
			}
			else if(CurationJSON.RightWhere[myListNum] == "TV/영화")
			{
				
				
				GData.TvMovieVURL = CurationJSON.RightURL[myListNum];
				
				if(GData.TvMovieVURL.Contains ("youtu"))
				{
					string urlyt = serverGetVideoFile + "?videoid=" + GData.TvMovieVURL + "&type=Download";
					WWWForm form = new WWWForm();
					form.AddField("key", "youtubeDownloader");
					WWW wwwyt = new WWW(urlyt, form);
					yield return wwwyt;
					string result = wwwyt.text;
					GData.TvMovieVURL = result;
				}
				
				GData.TvMovieVName = CutName (CurationJSON.RightName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("TvMoviePlayer");
			}
			else if(CurationJSON.RightWhere[myListNum] == "마인드트레이닝")
			{
				GData.MindTVURL = CurationJSON.RightURL[myListNum];
				GData.MindTVName = CutName (CurationJSON.RightName[myListNum].Replace("\\n"," "));
				GData.RayCastLong = 12.5f;
				
				Application.LoadLevelAsync("MindTraining");
			}
		}
		
		// Runs after every branch, including when no category matched.
		cursor.transform.localPosition = new Vector3(0,20,0);
	}
	
	//영어일 때 컨텐츠 이름 줄이기
	private string CutName(string NameString)
	{
		
		// Only English titles are shortened. Example: a 25-character title becomes its first 20
		// characters plus "..", a 15-character title becomes its first 10 plus "..", and 10
		// characters or fewer stay unchanged.
		if(GData.MyLanguage == "en")
		{
			if(NameString.Length > 20)
			{
				NameString = NameString.Substring (0,20)+"..";
			}else if(NameString.Length > 10)
			{
				NameString = NameString.Substring (0,10)+"..";
			}


		}
		return NameString;
	}

	

	
	
}
