using UnityEngine;

// 플레이어 바의 재생 버튼: 슬라이드 영상을 재생한다 (VIDEOSEEK 뒤에도 불린다).
public class PlayControl : MonoBehaviour
{
    public Viewer_ObjectControl Viewer_ObjectControl;

    public void Play()
    {
        Viewer_ObjectControl.SlideMediaPlayer.Play();
    }
}
