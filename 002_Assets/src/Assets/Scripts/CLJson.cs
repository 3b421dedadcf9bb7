using UnityEngine;
using System.Collections;

/// <summary>
/// Loads category names, page contents and thumbnails, then moves to the player scene for the
/// chosen slot.
/// </summary>
public class CLJson : MonoBehaviour {

	public static int CategoryChildNum; //현재 카테고리의 하위 object 갯수 >> ex) 1depth > [movie > action, thrill, sf] 
	public static bool[] NowMovieAvailable; //현재 카테고리 등록된 영화 여부

	private int i;
	private int allPage;

	private string[] listName;
	private string[] listNameKR;
	private string tempString;

	private GameObject CPU;
	private GameObject main;
	private GameObject cursor;
	private GameObject aimBundle;
	private GameObject nowPageNum;
	private GameObject allPageNum;
	private GameObject clMovieLeft;
	private GameObject clMovieRight;
	private GameObject loadingFront;
	private GameObject categoryHead;
	private GameObject logoRotation;
	private GameObject bundleRotation;
	private GameObject loadingPercent;
	private GameObject loadingVideoName;


	private AsyncOperation async = null; //async 로딩을 하기위한 타입 선언

	private string url_ADDimage;
	private Sprite ADDsprite;

	private string url_cl_loadimage;
	private Sprite ClLoadSprite;

	private bool isFirstCategory;

	private Vector3 cursorposition; //원래상태로 되돌리기 위한 조정위치 변경값
	private Vector3 tempposition;

	private string serverGetVideoFile = "http://www.vrcontent.example/app/unity/getvideo.php"; //서버 url

	void Start () {

		//초기화
		url_ADDimage = "http://www.vrcontent.example/app/youtube_thumb.png";
		url_cl_loadimage = "http://www.vrcontent.example/app/cl_load.jpg";
		NowMovieAvailable = new bool[8];

		// Entries are filled from index 1 to 8 and read by category number, so index 0 stays
		// unused.
		listName = new string[20];
		listNameKR = new string[20];

		CPU = GameObject.Find("CPU");
		main = GameObject.Find("Main");
		cursor = GameObject.Find("Cursor");
		aimBundle = GameObject.Find("AimBundle");
		nowPageNum = GameObject.Find ("NowPageNum");
		allPageNum = GameObject.Find ("AllPageNum");
		categoryHead = GameObject.Find ("CategoryHead");
		loadingFront = GameObject.Find("LoadingFront");
		clMovieLeft = GameObject.Find("MovieListLeft");
		clMovieRight = GameObject.Find("MovieListRight");
		logoRotation = GameObject.Find("LogoRotation");
		bundleRotation = GameObject.Find("BundleRotation");
		loadingPercent = GameObject.Find("LoadingPercent");
		loadingVideoName = GameObject.Find("LoadingVideoName");





	}

	void CLStart()  //씬 시작시 scene 로드
	{
		categoryHead.GetComponent<TextMesh> ().text = string.Empty; //카테고리 텍스트 오브젝트
		async = null;
		isFirstCategory = true;

		cursorposition = cursor.transform.localPosition;

		loadingPercent.GetComponent<TextMesh> ().text = string.Empty; //다운로드 진행 텍스트
		loadingVideoName.GetComponent<TextMesh> ().text = string.Empty;


	}


	void Update() {
		if (async != null) //비동기 로딩 시작 되면
		{
			// This is sent every frame while a scene load is pending. CLStart clears async to stop
			// it.
			loadingFront.SendMessage("loadingStart", async.progress); //잠금 장치용 로딩 오브젝트에서 로딩 시작

			// progress runs from 0 to 1. For example, 0.456 is shown as 45 %.
			float tempprogress = async.progress * 100;
			loadingPercent.GetComponent<TextMesh>().text = GData.MyLanguagePack[19] + " (" + (int)tempprogress + " % )";
		}
	}


	IEnumerator CallCategroyName() //json 파일을 통해 카테고리명 불러오기 (카테고리명이 같으면 불러오는 컨텐츠가 같아 구분하기 위함)
	{
		string url = "http://www.vrcontent.example/app/category_"+GData.whereAreYou+".php"; //해당 페이지가 어떤 페이지인지 참조하여 url 생성

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			// Element 0 holds the child count in its categoryName field. Elements 1 to N hold the
			// names.
			CategoryChildNum = System.Int32.Parse(data_tmp[0]["categoryName"]); //데이터에 등록된 해당 카테고리의 하위 카테고리 갯수

			// At most 8 slots exist. A count above 8 only fills 8, and slots past the count are
			// cleared.
			for (i = 1; i <= 8; i++) //최대 하위 카테고리 갯수인 8까지 반복
			{
				if(i <= CategoryChildNum) //하위 카테고리 등록된 갯수 다다를 경우
				{
					AllMovieList.CategoryChildObject[i-1].GetComponent<TextMesh>().text = data_tmp[i]["categoryName_"+ GData.MyLanguage]; //하위 카테고리명 다국어 변환
					
					listName[i] = data_tmp[i]["categoryName_"+ GData.MyLanguage]; //이후 컨텐츠 불러오기위해 현재 언어에 따른 카테고리명 리스트 저장
					listNameKR[i] = data_tmp[i]["categoryName_kr"]; //서버 데이터 호출시 다국어 폰트는 오류 단발성 오류 발생하여 따로 한글 카테고리명 따로 저장
				}
				else //등록된 카테고리 갯수 이상일 경우 빈칸 입력
				{
					AllMovieList.CategoryChildObject[i-1].GetComponent<TextMesh>().text = string.Empty;
				}
			}

			// The two shared sprites and the first content load happen only once after each
			// CLStart.
			if(isFirstCategory) //최초 1회 실행 진행 (imagethread)
			{
				//영화 예고 영상 활성화 시 띄우는 유튜브 thumb 이미지
				WWW www_ADDimage = new WWW(url_ADDimage); 
				yield return www_ADDimage;
				ADDsprite = new Sprite();
				// The 320x180 rect is taken from the texture's bottom-left corner, so the image
				// must be at least that size.
				ADDsprite = UnityEngine.Sprite.Create(www_ADDimage.texture, new Rect(0f, 0f, 320f, 180f), new Vector2(0.5f, 0.5f), 210);


				//정의가 되지 않아 이미지를 띄우지 못한 영화 ("정의가 되지 않았습니다." 이미지)
				WWW www_cl_loadimage = new WWW(url_cl_loadimage);
				yield return www_cl_loadimage;
				ClLoadSprite = new Sprite();
				ClLoadSprite = UnityEngine.Sprite.Create(www_cl_loadimage.texture, new Rect(0f, 0f, 320f, 180f), new Vector2(0.5f, 0.5f), 210);


				//현재 카테고리의 컨텐츠 불러오기
				CPU.SendMessage("RecallJson");
				isFirstCategory = false;
			}


		} else {
			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}

		// The section poster is fetched even when the category request failed.
		url = "http://www.vrcontent.example/app/" + GData.whereAreYou + ".png";

		www = new WWW(url);

		yield return www;

		if (www.error == null) {
			//포스터 불러오기
			SpriteRenderer renderer = main.GetComponent<SpriteRenderer>();
			Sprite sprite = new Sprite();
			sprite = UnityEngine.Sprite.Create(www.texture, new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f), 100);
			renderer.sprite = sprite;


		} else {
			
			Debug.Log("ERROR: " + www.error);
		}


		//카테고리명 좌상단 구석 다국어 변환 출력
		if (GData.whereAreYou == "360video") {
			categoryHead.GetComponent<TextMesh>().text = GData.MyLanguagePack[1];
		}
		else if (GData.whereAreYou == "cinema") {
			categoryHead.GetComponent<TextMesh>().text = GData.MyLanguagePack[2];
		}
		else if (GData.whereAreYou == "tvmovie") {
			categoryHead.GetComponent<TextMesh>().text = GData.MyLanguagePack[4];
		}
		else if (GData.whereAreYou == "photo") {
			categoryHead.GetComponent<TextMesh>().text = GData.MyLanguagePack[3];
		}
		else if (GData.whereAreYou == "mind") {
			categoryHead.GetComponent<TextMesh>().text = GData.MyLanguagePack[24];
		}
	}

	IEnumerator CallCategoryContents(int categoryNum) //json 파일을 통해 해당 카테고리 컨텐츠 불러오기
	{

		Sprite defaultsprite = Resources.Load<Sprite>("defaultMovie"); //영화 poster 불러오기 실패 할 시 default image 불러오기

		// This is the index of the first item on the page. Example: page 3 gives 16.
		int jumpNum = 8 * ( GData.CLMovieListNum - 1);//컨텐츠는 한페이지 8개로 이루어짐 현재 페이지에 따른 갯수 계산

		//해당 카테고리의 영화 총갯수를 불러오기 위한 url 생성
		string temp1 = WWW.EscapeURL(listNameKR[categoryNum]);

		// EscapeURL turns "/" into %2f and spaces into "+". Slashes are put back, and spaces are
		// sent as %20.
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://vrcontent.example/app/count_"+ GData.whereAreYou +".php?category="+ temp1; //json 파일 참조 url 생성

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			int contentNum = System.Int32.Parse (www.data);//현재 카테고리에 등록된 영화 갯수
			// Example: 11 items give 2 pages. 16 items give 2 through the branch below, and 0
			// items give 0.
			allPage = contentNum / 8 + 1; //한 페이지에 8개 넘버링되기 때문에 등록된 영화 갯수에 8나누기를 하여 최대 페이지 넘버링

			if (contentNum % 8 == 0) { //8나누기를 했을 경우 끝 페이지의 영화 갯수가 8일 경우에는 -1
				allPage = contentNum / 8;
			}

			if (GData.CLMovieListNum == 1) { //현재 1페이지일 경우에는 Prev 버튼을 disable
				clMovieLeft.SendMessage ("NoLeft");
			} else {
				clMovieLeft.SendMessage ("OkLeft");
			}

			// Next is enabled only if items remain after this page. Example: with 11 items, page 1
			// leaves 3, and page 2 leaves none.
			if (contentNum - jumpNum - 8 > 0) { //1페이지 이므로 0~7 (0+8) 이 총 갯수와 같거나 작을 경우  next 버튼 disable
				clMovieRight.SendMessage ("OkRignt");
			} else {
				clMovieRight.SendMessage ("NoRignt");
			}

			// These flags drive both loops after the second request. They are only rewritten when
			// the count request succeeds.
			for (i = 1; i < 9; i++) { //for문을 이용해 각 컨텐츠 초기화
				AllMovieList.MenuListText [i - 1].GetComponent<TextMesh> ().text = string.Empty; //각 영화 이름
				AllMovieList.MenuListADD [i - 1].GetComponent<SpriteRenderer> ().sprite = defaultsprite; //각 영화 ADD 이미지
			
				// A slot is filled while the remaining count reaches it. Example: 11 items on page
				// 2 leave 3, so slots 1 to 3 are filled.
				if (contentNum - jumpNum >= i) //컨텐츠 총 갯수보다 현재 i가 작을 경우 ex) 11개 > 0~7/8~10 contentNum-jumNum 은 2, i는 1부터 증가하므로 2>1 > 8~9까지 총2개 반복
				{
					NowMovieAvailable [i - 1] = true; //영화 정의됨 판별
					AllMovieList.MenuListObject [i - 1].GetComponent<SpriteRenderer>().sprite = ClLoadSprite; //포스터 로딩시 영화가 정해지지 않은 png 이미지 출력
				} 
				else
				{
					NowMovieAvailable [i - 1] = false;
					AllMovieList.MenuListObject [i - 1].GetComponent<SpriteRenderer>().sprite = defaultsprite;//정해져있지 않은 갯수가 될 경우 default 타입 이미지 출력
				}
			}



		} else {		
			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}

		// The page labels are written even if the count failed, so allPage keeps its last value.
		nowPageNum.GetComponent<TextMesh>().text = GData.CLMovieListNum.ToString(); //하단 구석 현재 페이지 출력
		allPageNum.GetComponent<TextMesh>().text = " / " + allPage.ToString(); //하단 구석 마지막 페이지 출력

		//컨텐츠 불러오기 url 생성
		string temp2 = WWW.EscapeURL(listNameKR[categoryNum]);
		if (temp2.Contains ("%2f")) {
			temp2 = temp2.Replace ("%2f", "/");
		}

		if (temp2.Contains ("+")) {
			temp2 = temp2.Replace ("+", "%20");
		}

		string url2 = "http://www.vrcontent.example/app/"+ GData.whereAreYou +".php?category="+ temp2;

		WWW www2 = new WWW(url2);

		yield return www2;


		if (www2.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www2.data);

			for(i = 0; i < 8; i++)
			{

				if(NowMovieAvailable[i])
				{
					// The item for slot i is read at jumpNum + i. This assumes the list is in the
					// same order the count was made on.
					tempString = data_tmp[jumpNum + i]["title_" + GData.MyLanguage]; //[다국어 변환]영화명 가져오기

					if (tempString == null) //다국어 변환 텍스트가 null 값 나올 경우 영문 타이틀로 출력
					{
						tempString = data_tmp[jumpNum + i]["title_en"];
					}

					AllMovieList.MenuListText[i].GetComponent<TextMesh>().text = tempString.Replace("\\n", "\n"); //영화명 중간에 개행표시 하고 싶을 경우 텍스트 \n을 write 할경우 출력
				}
				else
				{
					AllMovieList.MenuListText[i].GetComponent<TextMesh>().text = string.Empty; //영화가 정해지지 않은 경우 빈칸 출력

				}


			}

			for (i = 0; i < 8; i++)
			{
				if(NowMovieAvailable[i])
				{
					string url_image = data_tmp[jumpNum + i]["thumb_img"]; //서버에 등록된 포스터 이미지 url

					// For photo the thumb_img URL is used as is, and the ADD slot keeps the
					// default sprite set above.
					if(GData.whereAreYou != "photo")  // 유튜브 비디오 영상일 경우 해당 비디오 포스터 출력
					{

						string s1thumb = data_tmp [jumpNum + i] ["video_url"];

						if (s1thumb.Contains ("youtu")) {


							s1thumb = s1thumb.Replace ("https://www.youtube.com/watch?v=", string.Empty);
							s1thumb = s1thumb.Replace ("http://www.youtube.com/watch?v=", string.Empty);
							s1thumb = s1thumb.Replace ("www.youtube.com/watch?v=", string.Empty);
							s1thumb = s1thumb.Replace ("youtube.com/watch?v=", string.Empty);
							s1thumb = s1thumb.Replace ("https://youtu.be/", string.Empty);
							s1thumb = s1thumb.Replace ("http://youtu.be/", string.Empty);
							s1thumb = s1thumb.Replace ("youtu.be/", string.Empty);

							// YouTube's mqdefault thumbnail is 320x180, which matches the sprite
							// rect used below.
							s1thumb = "http://i.ytimg.com/vi/" + s1thumb + "/mqdefault.jpg";
							url_image = s1thumb;

							AllMovieList.MenuListADD[i].GetComponent<SpriteRenderer>().sprite = ADDsprite;
						}
						else
						{
							AllMovieList.MenuListADD[i].GetComponent<SpriteRenderer>().sprite = defaultsprite;
						}
					}


					// Images are downloaded one at a time, so the slots fill in order. A failed
					// download keeps the loading sprite.
					WWW www_image = new WWW(url_image);

					yield return www_image; 

					if (www_image.error == null)
					{
						if(GData.whereAreYou != "photo") // photo 가 아닌 다른 모든 컨텐츠는 그대로 포스터 이미지 출력
						{
							string s1thumb = data_tmp [jumpNum + i] ["video_url"];

							if (s1thumb.Contains ("youtu")) {
							
								SpriteRenderer renderer = AllMovieList.MenuListObject[i].GetComponent<SpriteRenderer>();
								Sprite sprite = new Sprite();
								sprite = UnityEngine.Sprite.Create(www_image.texture, new Rect(0f, 0f, 320f, 180f), new Vector2(0.5f, 0.5f), 210);
								renderer.sprite = sprite;
							}
							else
							{
								SpriteRenderer renderer = AllMovieList.MenuListObject[i].GetComponent<SpriteRenderer>();
								Sprite sprite = new Sprite();
								sprite = UnityEngine.Sprite.Create(www_image.texture, new Rect(0f, 0f, 320f, 180f), new Vector2(0.5f, 0.5f), 210);
								renderer.sprite = sprite;
							}

						}
						else // 이미지 영화 컨텐츠 일 경우 서버의 poster 이미지가 이미지 포맷과 다를 경우에도 임의로 출력하기 위해 사용
						{
							SpriteRenderer renderer = AllMovieList.MenuListObject[i].GetComponent<SpriteRenderer>();
							Sprite sprite = new Sprite();
							sprite = UnityEngine.Sprite.Create(www_image.texture, new Rect(0f, 0f, 320f, 180f), new Vector2(0.5f, 0.5f), 210);
							renderer.sprite = sprite;

						}


					}
					else
					{
						//통신 오류 발생시 오류사항 출력
						Debug.Log("ERROR: " + www_image.error);
					}
					
				}
				else
				{
					AllMovieList.MenuListObject[i].GetComponent<SpriteRenderer>().sprite = defaultsprite;
					AllMovieList.MenuListADD[i].GetComponent<SpriteRenderer>().sprite = defaultsprite;
				}

			}

		} else {

			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www2.error);
		}




	}

	IEnumerator Go360video(int movienum) //360 유튜브 영상 감상 포스터 선택시
	{ 	
		// The ad reply is parsed without checking its error, and ADVURL is only set when parsing
		// gives a node.
		string urlad = "http://www.vrcontent.example/app/ad.php";
		WWW wwwad = new WWW(urlad);
		yield return wwwad;
		var data_ad = SimpleJSON.JSON.Parse(wwwad.data);
		if (data_ad != null)
			GData.ADVURL = data_ad[0]["ad_url"];


		int jumpNum = 8 * ( GData.CLMovieListNum - 1); 

		string temp1 = WWW.EscapeURL(listNameKR[GData.CLListCategoryNum]);
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://www.vrcontent.example/app/360video.php?category=" + temp1;

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			// movienum is a 1-based slot. Example: page 2, slot 3 reads item 8 + 3 - 1 = 10.
			GData.VRVURL = data_tmp[jumpNum +  movienum - 1]["video_url"]; //재생할 영상 URL

			tempString = data_tmp[jumpNum +  movienum - 1]["title_"+GData.MyLanguage]; //영상 타이틀 가져오기
			if (tempString == null) //다국어 변환 텍스트가 null 값 나올 경우 영문 타이틀로 출력
				tempString = data_tmp[jumpNum +  movienum - 1]["title_en"];
			// Line-break markers become spaces before the name is cut.
			GData.VRVName = CutName (tempString.Replace("\\n" , " ")); //영상 재생시 하단 구석에 영상 타이틀 출력하기 위해 시스템 데이터에 저장

			Application.LoadLevelAsync ("VrVideoPlayer"); //영상 재생 페이지로 이동
		} else {
			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}	

	}

	IEnumerator Gocinema(int movienum) //cinema 포스터 선택시
	{ 	
		string urlad = "http://www.vrcontent.example/app/ad.php";
		WWW wwwad = new WWW(urlad);
		yield return wwwad;
		var data_ad = SimpleJSON.JSON.Parse(wwwad.data);
		if (data_ad != null)
			GData.ADVURL = data_ad[0]["ad_url"];

		int jumpNum = 8 * ( GData.CLMovieListNum - 1);

		string temp1 = WWW.EscapeURL(listNameKR[GData.CLListCategoryNum]);
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://www.vrcontent.example/app/cinema.php?category=" + temp1;

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			GData.CinemaVURL = data_tmp [jumpNum + movienum - 1] ["video_url"];

			if (GData.CinemaVURL.Contains ("youtu")) { //유튜브 영상일 경우 url 약식 제거하여 다운로드 가능한 url 가져옴

				// The whole video_url is sent as videoid. The text of the reply becomes the
				// playback URL.
				string urlyt = serverGetVideoFile + "?videoid=" + GData.CinemaVURL + "&type=Download";
			
				WWWForm form = new WWWForm ();
				form.AddField ("key", "youtubeDownloader");
			
				WWW wwwyt = new WWW (urlyt, form);

				yield return wwwyt;

				string result = wwwyt.text;

				GData.CinemaVURL = result;

			}

			tempString = data_tmp[jumpNum +  movienum - 1]["title_"+GData.MyLanguage]; //[다국어 변환]영상명 가져오기
			if (tempString == null) //다국어 변환 텍스트가 null 값 나올 경우 영문 타이틀로 출력
				tempString = data_tmp[jumpNum +  movienum - 1]["title_en"];

			GData.CinemaVName = CutName (tempString.Replace("\\n" , " ")); //영상 재생시 하단 구석에 영상 타이틀 출력하기 위해 시스템 데이터에 저장


			//로딩 시 화면 고정에 필요한 값 초기화 (로딩시 상하좌우 움직임 차단)
			cursorposition.y = 20f;
			cursor.transform.localPosition = cursorposition;

			bundleRotation.transform.localScale = new Vector3 (0, 0, 0);
			logoRotation.transform.localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("AllObject").transform.localPosition = new Vector3 (0, 50, 0);

			//VR 모드가 아닐 경우 로딩 배경 확대
			if(! Cardboard.SDK.VRModeEnabled)
				GameObject.Find("LoadingBack").transform.localScale = new Vector3(4,4,0.01f);

			aimBundle.BroadcastMessage("CusorHide");
			aimBundle.BroadcastMessage ("LoadingUnHide");

			//잠금장치용 로딩바 초기화
			loadingFront.SendMessage("loadingStart", 0f);
			loadingPercent.GetComponent<TextMesh>().text = GData.MyLanguagePack[19] + " (0 % )";

			loadingVideoName.GetComponent<TextMesh>().text = GData.CinemaVName;

			// Keeping the operation in async is what makes Update show its progress.
			async = Application.LoadLevelAsync ("Cinema"); //비동기 로딩 씬 (Cinema)으로 이동
			yield return async;


		} else {

			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}	





	}

	IEnumerator Gotvmovie(int movienum) //tv movie 포스터 선택시
	{ 	
		string urlad = "http://www.vrcontent.example/app/ad.php";
		WWW wwwad = new WWW(urlad);
		yield return wwwad;
		var data_ad = SimpleJSON.JSON.Parse(wwwad.data);
		if (data_ad != null)
			GData.ADVURL = data_ad[0]["ad_url"];


		int jumpNum = 8 * ( GData.CLMovieListNum - 1);

		string temp1 = WWW.EscapeURL(listNameKR[GData.CLListCategoryNum]);
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://www.vrcontent.example/app/tvmovie.php?category=" + temp1;

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			GData.TvMovieVURL = data_tmp [jumpNum + movienum - 1] ["video_url"];


			if (GData.TvMovieVURL.Contains ("youtu")) { //유튜브 영상일 경우 url 약식 제거하여 다운로드 가능한 url 가져옴

				string urlyt = serverGetVideoFile + "?videoid=" + GData.TvMovieVURL + "&type=Download";

				WWWForm form = new WWWForm ();
				form.AddField ("key", "youtubeDownloader");

				WWW wwwyt = new WWW (urlyt, form);

				yield return wwwyt;

				string result = wwwyt.text;

				GData.TvMovieVURL = result;

			}

			tempString = data_tmp[jumpNum +  movienum - 1]["title_"+GData.MyLanguage]; //[다국어변환]영상명 가져오기
			if (tempString == null) //다국어 변환 텍스트가 null 값 나올 경우 영문 타이틀로 출력
				tempString = data_tmp[jumpNum +  movienum - 1]["title_en"];

			GData.TvMovieVName = CutName (tempString.Replace("\\n" , " ")); //영상 재생시 하단 구석에 영상 타이틀 출력하기 위해 시스템 데이터에 저장

			Application.LoadLevelAsync ("TvMoviePlayer");
		} else {

			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}	




	}

	IEnumerator Gophoto(int movienum) //gallery 포스터 선택시
	{ 	


		int jumpNum = 8 * ( GData.CLMovieListNum - 1);

		string temp1 = WWW.EscapeURL(listNameKR[GData.CLListCategoryNum]);
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://www.vrcontent.example/app/photo.php?category=" + temp1;

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			string GalleryCode = data_tmp [jumpNum + movienum - 1] ["id"]; //선택된 해당 갤러리 코드
			int photoCount = System.Int32.Parse(data_tmp [jumpNum + movienum - 1] ["photo_count"]);
			// The count is capped at the array lengths so the loop below cannot index past them. A
			// negative count becomes 0.
			GData.PhotoCount = Mathf.Clamp(photoCount, 0, Mathf.Min(GData.GLYName.Length, GData.GLYURL.Length)); //해당 갤러리의 총 사진 갯수 저장
			GData.GLYSoundURL = data_tmp [jumpNum + movienum - 1] ["bgm_url"]; //해당 갤러리의 배경음악

			if (GData.GLYSoundURL.Contains ("youtu")) { //유튜브 영상일 경우 url 약식 제거하여 다운로드 가능한 url 가져옴

				string urlyt = serverGetVideoFile + "?videoid=" + GData.GLYSoundURL + "&type=Download";

				WWWForm form = new WWWForm ();
				form.AddField ("key", "youtubeDownloader");

				WWW wwwyt = new WWW (urlyt, form);

				yield return wwwyt;

				string result = wwwyt.text;

				GData.GLYSoundURL = result;

			}

			url = "http://www.vrcontent.example/app/photo_detail.php?id=" + GalleryCode; //해당 갤러리의 사진 리스트 불러오기 위한 url 생성

			WWW wwwGallery = new WWW(url);

			yield return wwwGallery;

			if (wwwGallery.error == null) {

				var data_Gallery = SimpleJSON.JSON.Parse(wwwGallery.data);

				for (i = 0; i < GData.PhotoCount; i++)  //for문을 통해 해당 갤러리의 사진수 만큼 반복문 돌리기
				{
					// A missing localized title falls back to title_en.
					GData.GLYName [i] = CutName ((string)data_Gallery[i] ["title_"+GData.MyLanguage] ?? (string)data_Gallery[i] ["title_en"]); //gallery player에 띄우기 위한 사진명 > 다국어 변환 가능
					GData.GLYURL [i] = data_Gallery[i] ["photo_url"]; //gallery player에 띄우기 위한 이미지 url 설정
				}

				Application.LoadLevelAsync ("GalleryPlayer");


			} else {
				//통신 오류 발생시 오류사항 출력
				Debug.Log("ERROR: " + wwwGallery.error);
			}	

		} else {
			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}	

	}

	IEnumerator Gomind(int movienum) //mind 포스터 선택시
	{ 	


		int jumpNum = 8 * ( GData.CLMovieListNum - 1);

		string temp1 = WWW.EscapeURL(listNameKR[GData.CLListCategoryNum]);
		if (temp1.Contains ("%2f")) {
			temp1 = temp1.Replace ("%2f", "/");
		}

		if (temp1.Contains ("+")) {
			temp1 = temp1.Replace ("+", "%20");
		}

		string url = "http://www.vrcontent.example/app/mind.php?category=" + temp1;

		WWW www = new WWW(url);

		yield return www;

		if (www.error == null) {

			var data_tmp = SimpleJSON.JSON.Parse(www.data);

			GData.MindTVURL = data_tmp[jumpNum +  movienum - 1]["video_url"];

			if (GData.MindTVURL.Contains ("youtu")) { //유튜브 영상일 경우 url 약식 제거하여 다운로드 가능한 url 가져옴

				string urlyt = serverGetVideoFile + "?videoid=" + GData.MindTVURL + "&type=Download";

				WWWForm form = new WWWForm ();
				form.AddField ("key", "youtubeDownloader");

				WWW wwwyt = new WWW (urlyt, form);

				yield return wwwyt;

				string result = wwwyt.text;

				GData.MindTVURL = result;

			}

			tempString = data_tmp[jumpNum +  movienum - 1]["title_"+GData.MyLanguage]; //[다국어 변환]영상 타이틀 가져오기
			if (tempString == null) //다국어 변환 텍스트가 null 값 나올 경우 영문 타이틀로 출력
				tempString = data_tmp[jumpNum +  movienum - 1]["title_en"];

			GData.MindTVName = CutName (tempString.Replace("\\n" , " ")); //영상 재생시 하단 구석에 영상 타이틀 출력하기 위해 시스템 데이터에 저장

			Application.LoadLevelAsync ("MindTraining");



		} else {
			//통신 오류 발생시 오류사항 출력
			Debug.Log("ERROR: " + www.error);
		}	

	}

	/// <summary>
	/// Cuts titles for display. English allows 20 characters and every other language 10, with ".."
	/// added when cut. Example: a 26-character English title becomes 20 characters plus "..". A
	/// null string throws here.
	/// </summary>
	private string CutName (string NameString) //필요한곳에 불러와서 사용 원하는 string 값을 지정한 글자 갯수만큼 잘라 "{원하는 글자}.."를 return
	{

		if (GData.MyLanguage == "en") { //영어의 경우 긴 제목이 있고 정해진 글자 갯수만큼 텍스트 출력을 위해 20자 제한
			if (NameString.Length > 20) {
				NameString = NameString.Substring (0, 20) + "..";
			}
		} else {
			if (NameString.Length > 10) { //기본 10자 제한
				NameString = NameString.Substring (0, 10) + "..";
			}
		}


		return NameString;



	}


}
