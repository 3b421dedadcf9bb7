// 다른 앱에서 "공유"로 보낸 영상 (안드로이드 ACTION_SEND 인텐트): 네이티브 플러그인이 채우고,
// 인트로가 끝나면 MedaiPlayerIntroSphereGUI가 그 영상을 TvMoviePlayer로 재생한다.
public static class ExternalPlugin {
	public static bool isActionSend = false;
	public static string ActionSendText = string.Empty;
}
