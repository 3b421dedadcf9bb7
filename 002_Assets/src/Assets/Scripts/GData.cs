using UnityEngine;

// CL 앱의 전역 데이터: 씬이 바뀌어도 남는 설정과 지금 고른 콘텐츠 정보
public static class GData {

	// 언어 (en / kr / cn): LanguageChange가 바꾸고 PlayerPrefs "MyLanguage"에 저장한다. 저장된 적 없으면 기기 언어
	public static string MyLanguage = StartLanguage();
	// 현재 언어의 문구들 (LanguageData의 CallLanguage가 채운다). 채워지기 전에도 라벨이 읽을 수 있게 빈 문구 40개
	public static string[] MyLanguagePack = EmptyLanguagePack(40);

	// 볼륨 (0 ~ 1): 저장된 적 없으면 0.5
	public static float AllVolume = PlayerPrefs.GetFloat("AllVolume", 0.5f);
	// 스테레오(VR) 보기 여부: PlayerPrefs "MonoOrStereo"가 "Mono"일 때만 false
	public static bool MonoOrStereo = PlayerPrefs.GetString("MonoOrStereo") != "Mono";
	// 고개 끄덕임으로 인식할 각도 (모노 화면에서는 999로 끈다)
	public static float NodeAngle = MonoOrStereo ? 2f : 999f;

	// 시선을 두어야 하는 시간 (초)
	public static float HomeButtonTimeLimit = 1.5f;
	public static float PlayerButtonTimeLimit = 1.5f;
	public static float CLButtonTimeLimit = 1.5f;
	public static float MovieButtonTimeLimit = 1.5f;
	// 커서 RayCast 길이 (씬마다 바뀜)
	public static float RayCastLong = 12.5f;
	// 갤러리 자동 넘김 간격 (초)
	public static float GalleryPlayTerm = 5f;

	// 광고 없이 재생
	public static bool isNoAD = false;

	// 지금 있는 메뉴 (homemenu, 360video, cinema, tvmovie, photo, mind, myfile)
	public static string whereAreYou = "homemenu";
	public static string whereAreYouCuration = string.Empty;
	public static string whereAreYouFile = string.Empty;

	// 목록 페이지 / 카테고리 번호 (1부터)
	public static int CLMovieListNum = 1;
	public static int CLListCategoryNum = 1;
	public static int CLMyFileCategoryNum = 1;
	public static int CLMyFileListPageNum = 1;
	public static int CLMyFileListShaderNum = 1;

	// 재생할 영상 URL과 제목
	public static string ADVURL = string.Empty;
	public static string VRVURL = string.Empty;
	public static string VRVName = string.Empty;
	public static string CinemaVURL = string.Empty;
	public static string CinemaVName = string.Empty;
	public static string TvMovieVURL = string.Empty;
	public static string TvMovieVName = string.Empty;
	public static string MindTVURL = string.Empty;
	public static string MindTVName = string.Empty;

	// 갤러리: 사진 수, 사진 이름과 URL (한 갤러리 최대 100장), 배경음악
	public static int PhotoCount = 0;
	public static string[] GLYName = new string[100];
	public static string[] GLYURL = new string[100];
	public static string GLYSoundURL = string.Empty;

	static string StartLanguage() {
		string saved = PlayerPrefs.GetString("MyLanguage");
		if (saved != string.Empty) {
			return saved;
		}
		switch (Application.systemLanguage) {
		case SystemLanguage.Korean:
			return "kr";
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
			return "cn";
		default:
			return "en";
		}
	}

	static string[] EmptyLanguagePack(int count) {
		string[] pack = new string[count];
		for (int i = 0; i < count; i++) {
			pack[i] = string.Empty;
		}
		return pack;
	}
}
