using UnityEngine;

// 플레이어 바의 재생 버튼: 슬라이드 영상을 재생한다 (VIDEOSEEK 뒤에도 불린다).
public class PlayControl : MonoBehaviour
{
    public Viewer_ObjectControl Viewer_ObjectControl;

    public void Play()
    {
        if (Viewer_ObjectControl.SlideMediaPlayer != null)
            Viewer_ObjectControl.SlideMediaPlayer.Play();
    }

    // 재생 중이면 멈추고, 멈춰 있으면 재생한다
    public void OnClickPlayButton()
    {
        if (Viewer_ObjectControl.SlideMediaPlayer != null && Viewer_ObjectControl.SlideMediaPlayer.Control.IsPlaying())
            Viewer_ObjectControl.SlideMediaPlayer.Pause();
        else
            Play();
    }
}
