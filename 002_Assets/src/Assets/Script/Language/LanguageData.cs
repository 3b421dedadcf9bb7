using UnityEngine;

// 언어 데이터 (LanguageData 오브젝트): GData.MyLanguage (en / kr / cn)에 맞는 문구를 GData.MyLanguagePack에 채운다.
// 씬이 시작될 때(라벨들의 Start 전에) 채우고, LanguageChange가 "CallLanguage"를 보내면 다시 채운 뒤
// 라벨들에 "ResetLanguage"를 보내 바꾼 언어로 다시 쓰게 한다.
public class LanguageData : MonoBehaviour {

	// 0 (안 씀), 1~4 홈 메뉴/카테고리, 5~6 설정/종료, 7~14 플레이어 버튼 도움말, 15~17 설정, 18~19 광고/로딩,
	// 20 방문자 수, 21 내 파일, 22~23 광고 건너뛰기 안내 (VR / 일반), 24 마인드, 25~26 보기 방식, 27 설정,
	// 28 화면 밖 안내, 29~30 큐레이션 제목 (최신 / 인기), 31 (안 씀), 32~33 홈/시점 초기화, 34~39 갤러리 버튼 도움말
	static readonly string[] en = {
		"", "360 Video", "Cinema", "360 Photo", "TV / Movie", "Settings", "Exit",
		"Play", "Stop", "Pause", "Forward 10 sec", "Rewind 10 sec", "Volume", "Go to this point", "Home",
		"Volume", "", "Language", "AD", "Loading", "Visitors", "My File",
		"Nod twice to skip the ad", "Touch the screen to skip the ad", "Mind Training", "Normal view", "VR view", "View mode",
		"Look at the screen", "New", "Popular", "", "Home", "Reset view",
		"Slideshow", "Pause slideshow", "Sound on", "Mute", "Previous photo", "Next photo"
	};

	static readonly string[] kr = {
		"", "360 동영상", "극장 모드", "360 사진", "TV / 영화", "설정", "종료",
		"재생", "정지", "일시정지", "10초 앞으로", "10초 뒤로", "볼륨", "이 위치로 이동", "홈으로",
		"볼륨", "", "언어", "광고", "로딩 중", "방문자 수", "내 파일",
		"고개를 두 번 끄덕이면 광고를 건너뜁니다", "화면을 터치하면 광고를 건너뜁니다", "마인드 트레이닝", "일반 화면", "VR 화면", "보기 방식",
		"화면을 바라보세요", "최신", "인기", "", "홈으로", "시점 초기화",
		"슬라이드쇼", "슬라이드쇼 멈춤", "소리 켜기", "소리 끄기", "이전 사진", "다음 사진"
	};

	static readonly string[] cn = {
		"", "360视频", "影院模式", "360照片", "电视 / 电影", "设置", "退出",
		"播放", "停止", "暂停", "快进10秒", "快退10秒", "音量", "跳到这里", "返回主页",
		"音量", "", "语言", "广告", "加载中", "访问人数", "我的文件",
		"点头两次跳过广告", "触摸屏幕跳过广告", "冥想训练", "普通画面", "VR画面", "观看模式",
		"请看屏幕", "最新", "热门", "", "返回主页", "重置视角",
		"幻灯片", "暂停幻灯片", "打开声音", "静音", "上一张", "下一张"
	};

	void Awake () {
		FillPack ();
	}

	void CallLanguage () {
		FillPack ();
		foreach (GameObject go in FindObjectsOfType<GameObject> ()) {
			go.SendMessage ("ResetLanguage", SendMessageOptions.DontRequireReceiver);
		}
	}

	void FillPack () {
		GData.MyLanguagePack = GData.MyLanguage == "kr" ? kr : GData.MyLanguage == "cn" ? cn : en;
	}
}
