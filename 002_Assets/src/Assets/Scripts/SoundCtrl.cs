using UnityEngine;

// 앱 소리 (SoundRoot 오브젝트): 배경음, 버튼 클릭음, 도움말 배경음/안내음, 알림음.
// 인스펙터에서 지정하지 않은 소리는 이 오브젝트에 AudioSource를 붙여 쓴다.
public class SoundCtrl : MonoBehaviour {
	public AudioSource bgm;
	public AudioSource click;
	public AudioSource helpBGM;
	public AudioSource helpMessage;
	public AudioSource notification;

	void Awake() {
		bgm = Source(bgm);
		click = Source(click);
		helpBGM = Source(helpBGM);
		helpMessage = Source(helpMessage);
		notification = Source(notification);
	}

	AudioSource Source(AudioSource source) {
		return source != null ? source : gameObject.AddComponent<AudioSource>();
	}

	public void ClickPlay() {
		click.Play();
	}

	// 배경음 끄기 / 켜기 (홈의 BGM 버튼, 설정은 "isMute"로 저장됨)
	public void Mute() {
		bgm.mute = true;
	}

	public void Unmute() {
		bgm.mute = false;
		if (!bgm.isPlaying) {
			bgm.loop = true;
			bgm.Play();
		}
	}

	public void HelpBGMPlay() {
		helpBGM.loop = true;
		helpBGM.Play();
	}

	public void HelpBGMStop() {
		helpBGM.Stop();
	}

	public void HelpMessagePlay() {
		helpMessage.Play();
	}

	public void NotificationPlay() {
		notification.Play();
	}
}
