// Stand-in for Easy Movie Texture (MediaPlayerCtrl). Video decoding is a device: this player opens the file or URL it
// is given (a name without "://" is in StreamingAssets, as on Android; a missing file or a failed download is the
// ERROR state), keeps the play state and a clock in ms that runs with Time while playing, and ends at
// MediaPlayerCtrl.durationSeconds (a setting: nothing decodes the real length), raising OnReady/OnEnd/OnVideoError.
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }
	public enum MEDIAPLAYER_ERROR { MEDIA_ERROR_UNKNOWN = 1, MEDIA_ERROR_IO = -1004 }
	public delegate void VideoReady();
	public delegate void VideoEnd();
	public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

	/// <summary>Setting: the length of every video, in seconds.</summary>
	public static float durationSeconds = 60;

	// the inspector's settings: a scene's player loads this file on Start
	public string m_strFileName;
	public bool m_bAutoPlay = true, m_bLoop;
	public VideoReady OnReady;
	public VideoEnd OnEnd;
	public VideoError OnVideoError;

	MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
	string opening;
	WWW download;
	float positionMs;
	public float volume { get; private set; }

	void Start() { if (opening == null && state == MEDIAPLAYER_STATE.NOT_READY && !string.IsNullOrEmpty(m_strFileName)) Load(m_strFileName); }

	public void Load(string strFileName)
	{
		UnLoad();
		m_strFileName = strFileName;
		if (string.IsNullOrEmpty(strFileName)) return;
		opening = strFileName.Contains("://") ? strFileName : Path.Combine(Application.streamingAssetsPath, strFileName);
		if (opening.Contains("://") && !opening.StartsWith("file://")) download = new WWW(opening);
	}

	public void UnLoad() { opening = null; download = null; state = MEDIAPLAYER_STATE.NOT_READY; positionMs = 0; }

	void Update()
	{
		if (opening != null && (download == null || download.isDone))
		{
			string local = opening.StartsWith("file://") ? opening.Substring(7) : opening;
			bool ok = download != null ? download.error == null : File.Exists(local);
			opening = null; download = null;
			if (!ok)
			{
				state = MEDIAPLAYER_STATE.ERROR;
				Debug.Log("MediaPlayerCtrl error: " + m_strFileName);
				if (OnVideoError != null) OnVideoError(MEDIAPLAYER_ERROR.MEDIA_ERROR_UNKNOWN, MEDIAPLAYER_ERROR.MEDIA_ERROR_IO);
				return;
			}
			state = MEDIAPLAYER_STATE.READY;
			if (OnReady != null) OnReady();
			if (m_bAutoPlay) Play();
		}
		if (state != MEDIAPLAYER_STATE.PLAYING) return;
		positionMs += Time.deltaTime * 1000;
		if (positionMs < durationSeconds * 1000) return;
		if (m_bLoop) { positionMs = 0; return; }
		positionMs = durationSeconds * 1000;
		state = MEDIAPLAYER_STATE.END;
		if (OnEnd != null) OnEnd();
	}

	public MEDIAPLAYER_STATE GetCurrentState() { return state; }

	public void Play()
	{
		if (state == MEDIAPLAYER_STATE.END) positionMs = 0;
		if (state == MEDIAPLAYER_STATE.READY || state == MEDIAPLAYER_STATE.PAUSED || state == MEDIAPLAYER_STATE.STOPPED || state == MEDIAPLAYER_STATE.END) state = MEDIAPLAYER_STATE.PLAYING;
	}
	public void Pause() { if (state == MEDIAPLAYER_STATE.PLAYING) state = MEDIAPLAYER_STATE.PAUSED; }
	public void Stop() { if (state == MEDIAPLAYER_STATE.PLAYING || state == MEDIAPLAYER_STATE.PAUSED) { state = MEDIAPLAYER_STATE.STOPPED; positionMs = 0; } }
	public void SeekTo(int iSeek) { if (Ready) positionMs = Mathf.Clamp(iSeek, 0, durationSeconds * 1000); }
	public int GetSeekPosition() { return (int)positionMs; }
	public int GetDuration() { return Ready ? (int)(durationSeconds * 1000) : 0; }
	// the whole file is at hand once it is open: the buffer is full
	public int GetCurrentSeekPercent() { return Ready ? 100 : 0; }
	public void SetVolume(float fVolume) { volume = fVolume; }
	bool Ready { get { return state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR; } }
}
