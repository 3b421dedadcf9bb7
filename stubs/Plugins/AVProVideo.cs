// Stand-in for AVPro Video 1.x (RenderHeads.Media.AVProVideo: MediaPlayer, IMediaControl, MediaPlayerEvent,
// ErrorCode, ApplyToMaterial). Video decoding is a device: this player opens the file or URL it is given (a missing
// file or a failed download is an Error event), keeps the play state and a clock that runs with Time while playing,
// ends at MediaPlayer.durationSeconds (a setting: nothing decodes the real length) and fires the events then.
using System.IO;
using UnityEngine;
using UnityEngine.Events;

namespace RenderHeads.Media.AVProVideo
{
	public enum ErrorCode { None, LoadFailed }

	public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
	{
		public enum EventType { ReadyToPlay, Started, FinishedPlaying, Error }
	}

	public interface IMediaControl
	{
		bool IsPlaying();
		bool IsFinished();
		float GetCurrentTimeMs();
		void SeekFast(float timeMs);
	}

	public class MediaPlayer : MonoBehaviour, IMediaControl
	{
		public enum FileLocation { AbsolutePathOrURL, RelativeToStreamingAssetsFolder }

		/// <summary>Setting: the length of every video, in seconds.</summary>
		public static float durationSeconds = 60;

		// the inspector's settings: a scene's player opens this video on Start
		public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
		public string m_VideoPath;
		public bool m_AutoOpen = true, m_AutoStart = true, m_Loop;

		MediaPlayerEvent events;
		WWW download;
		string opening;
		bool opened, ready, playing, finished;
		float timeMs;

		public IMediaControl Control { get { return this; } }
		public MediaPlayerEvent Events { get { return events ?? (events = new MediaPlayerEvent()); } }

		void Start()
		{
			if (m_AutoOpen && !opened && !string.IsNullOrEmpty(m_VideoPath)) OpenVideoFromFile(m_VideoLocation, m_VideoPath, m_AutoStart);
		}

		public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay)
		{
			m_VideoLocation = location; m_VideoPath = path; m_AutoStart = autoPlay; opened = true;
			ready = playing = finished = false; timeMs = 0; download = null;
			if (string.IsNullOrEmpty(path)) return false;
			opening = location == FileLocation.RelativeToStreamingAssetsFolder ? Path.Combine(Application.streamingAssetsPath, path) : path;
			if (opening.Contains("://") && !opening.StartsWith("file://")) download = new WWW(opening);
			return true;
		}

		void Update()
		{
			if (opening != null && (download == null || download.isDone))
			{
				string local = opening.StartsWith("file://") ? opening.Substring(7) : opening;
				bool ok = download != null ? download.error == null : File.Exists(local);
				opening = null; download = null;
				if (!ok) { Debug.LogError("[AVProVideo] Error: Loading failed.  File not found, codec not supported, video resolution too high or insufficient system resources. " + m_VideoPath); Fire(MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed); return; }
				ready = true;
				Fire(MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
				if (m_AutoStart) Play();
			}
			if (!playing) return;
			timeMs += Time.deltaTime * 1000;
			if (timeMs < durationSeconds * 1000) return;
			if (m_Loop) { timeMs = 0; return; }
			timeMs = durationSeconds * 1000; playing = false; finished = true;
			Fire(MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
		}

		void Fire(MediaPlayerEvent.EventType type, ErrorCode code) { if (events != null) events.Invoke(this, type, code); }

		// before the video is ready, Play makes it start once it is (as AVPro's m_AutoStart)
		public void Play()
		{
			if (!ready) { m_AutoStart = true; return; }
			if (playing) return;
			if (finished) { finished = false; timeMs = 0; }
			playing = true;
			Fire(MediaPlayerEvent.EventType.Started, ErrorCode.None);
		}
		public void Pause() { playing = false; }
		public void Rewind(bool pause) { if (pause) Pause(); SeekFast(0); }

		public bool IsPlaying() { return playing; }
		public bool IsFinished() { return finished; }
		public float GetCurrentTimeMs() { return timeMs; }
		public void SeekFast(float ms) { timeMs = Mathf.Clamp(ms, 0, durationSeconds * 1000); finished = finished && timeMs >= durationSeconds * 1000; }
	}

	/// <summary>Puts the video's frames on a material: the default texture until the video is ready, then the video.</summary>
	public class ApplyToMaterial : MonoBehaviour
	{
		public Material _material;
		public MediaPlayer _media;
		public Texture2D _defaultTexture;
		Texture2D frame;

		void Update()
		{
			if (_material == null) return;
			bool showing = _media != null && (_media.IsPlaying() || _media.GetCurrentTimeMs() > 0);
			if (showing && (frame == null || frame.name != _media.m_VideoPath)) frame = new Texture2D(16, 9) { name = _media.m_VideoPath };
			_material.mainTexture = showing ? frame : _defaultTexture;
		}
	}
}
