using UnityEngine;

/// <summary>
/// Flips the 8 list slots as two rows of 4. The top slot i and the bottom slot i+4 always turn
/// together.
/// </summary>
public class AllMovieList : MonoBehaviour {
	private int i; //for문 사용 변수

	private int rotationOrient; //현재 이미지 회전 방향
	private float[] startTime = new float[4]; //이미지 4개의 각 회전 시작 시간
	private float animationTime; //전체 애니메이션 실행시간

	private float[] rotationAngle = new float[4]; //각 이미지 회전 정도
	private bool isAllrotation; //전체 회전 실행인지 확인
	private bool[] isRotation = new bool[4]; //각 이미지 회전 실행인지 확인
	private float rotationTime; //각 이미지 회전 시간
	private float changeTime; //각 이미지 회전 딜레이 비율
	private float endTime; //전체 애니메이션 종료 시간

	public static GameObject CPU; //데이터 로드에 사용하기 위한 대상 오브젝트
	public static GameObject[] MenuListADD;  //각 ADD 이미지 오브젝트 배열
	public static GameObject[] MenuListText;   //각 텍스트 이미지 오브젝트 배열
	public static GameObject[] MenuListObject;   //각 영화 바운드 이미지 오브젝트 배열
	public static GameObject[] CategoryChildObject;  //카테고리 하위 오브젝트 배열

	private GameObject categoryChildShader;   //카테고리 하위명 쉐이더 오브젝트

	void Start () {

		//초기화
		MenuListADD = new GameObject[8];
		MenuListText = new GameObject[8];
		MenuListObject = new GameObject[8];
		CategoryChildObject = new GameObject[8];

		CPU = GameObject.Find("CPU");
		categoryChildShader = GameObject.Find("CategoryChildShader");

		//각 이미지 및 텍스트, 카테고리하위명 오브젝트 읽기
		for (i = 1; i <= 8; i++)
		{
			MenuListADD[i-1] = GameObject.Find("AddPic"+ i);
			MenuListText[i-1] = GameObject.Find("ListText" + i);
			MenuListObject[i-1] = GameObject.Find("MovieList" + i);
			CategoryChildObject[i-1] = GameObject.Find("CategoryChild" + i);
		}


	}


	void CLStart () //씬 시작시 데이터 로드
	{
		rotationOrient = 0;
		animationTime = 0;
		isAllrotation = false;
		rotationTime = 0.2f;
		changeTime = 0.5f;
		// The last image starts at 0.2*0.5*3 = 0.3 s and turns for 0.2 s, so the whole animation
		// ends at 0.5 s.
		endTime = rotationTime * changeTime * 3 + rotationTime;
			

		CPU.SendMessage("CallCategroyName"); //json 파일을 통해 카테고리 불러오기
		categoryChildShader.SendMessage("NextStart"); //카테고리별 오브젝트 쉐이더 설정 (다국어 폰트 적용)

		GameObject.Find("LeftTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[29]; //좌우 상단 텍스트
		GameObject.Find("RightTitleText").GetComponent<TextMesh>().text = GData.MyLanguagePack[30];
	}


	void Update () {
		if(isAllrotation) //현재 전체 회전 상태이면
		{
			animationTime += Time.deltaTime; //애니메이션 실행 시간 증가

			for (i = 0; i < 4; i++) //각 이미지 별 회전
			{
				// animationTime has already grown by deltaTime, so the image whose start is 0
				// begins on the first frame.
				if(animationTime > startTime[i])  //현재 실행시간이 해당 이미지의 회전 시간보다 높으면 회전해라
				{
					isRotation[i] = true;
				}

				if(isRotation[i])  //이미지 회전
				{
					// With orient -1 the angle is negative. Example: 0.1 s into a 0.2 s turn gives
					// 90 or -90 degrees.
					rotationAngle[i] = 180f * (animationTime - startTime[i]) / rotationTime * rotationOrient;

					// Multiplying by orient makes the test work for both directions. At 180
					// degrees the image is set back to 0 and stops.
					if(rotationAngle[i] * rotationOrient >= 180f)
					{
						rotationAngle[i] = 0;
						isRotation[i] = false;
					}

					MenuListObject[i].transform.localRotation = Quaternion.Euler(0, rotationAngle[i], 0);
					MenuListObject[i+4].transform.localRotation = Quaternion.Euler(0, rotationAngle[i], 0);

				}
			}

			// The loop above runs first in the same frame, so every image has reached 180 degrees
			// and been reset before this stop.
			if(animationTime >= endTime) //이미지 회전 종료
			{
				rotationOrient =0;
				animationTime = 0;
				isAllrotation = false;
			}
		}
	}

	/// <summary>
	/// Positive orient turns 0 to 3 with angles increasing, negative turns 3 to 0 with angles
	/// decreasing. The delays use rotationTime, so CLStart must have run first.
	/// </summary>
	private void AllListMove(int orient) //next, back 버튼을 통해 이미지 순차 회전
	{
		isAllrotation = true;

		if(orient > 0)  //다음 페이지 넘어갈 경우 0,1,2,3 순서로 회전
		{
			rotationOrient = 1;
			startTime[0] = 0;
			startTime[1] = rotationTime * changeTime;
			startTime[2] = rotationTime * changeTime * 2;
			startTime[3] = rotationTime * changeTime * 3;

		}
		else if(orient < 0) //이전 페이지 넘어갈 경우 3,2,1,0 순서로 회전
		{
			rotationOrient = -1;
			startTime[3] = 0;
			startTime[2] = rotationTime * changeTime;
			startTime[1] = rotationTime * changeTime * 2;
			startTime[0] = rotationTime * changeTime * 3;
		}

	}

	private void RecallJson()  //json 파일을 통해 이미지 로딩 실행
	{
		CPU.SendMessage("CallCategoryContents" , GData.CLListCategoryNum);

	}



}
