// Stand-in for the Android media-list plug-in (com.onionlee.videoplugin: VideoPluginManager, VideoInfoDto). The
// device's media store is a folder here: the data folder (Application.persistentDataPath).
// LoadFromMedia lists its video files and, as the plug-in's Java callback, answers on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class VideoInfoDto
{
	public string Path, Title;
}

public class VideoPluginManager : MonoBehaviour
{
	static readonly string[] videoTypes = { ".mp4", ".m4v", ".mkv", ".avi", ".mov", ".3gp", ".webm" };
	static VideoPluginManager instance;
	bool asked;

	public event Action<List<VideoInfoDto>> LoadFromMediaSucceed;

	public static VideoPluginManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("VideoPluginManager").AddComponent<VideoPluginManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void LoadFromMedia() { asked = true; }

	void Update()
	{
		if (!asked) return;
		asked = false;
		string root = Application.persistentDataPath;
		List<VideoInfoDto> videos = !Directory.Exists(root) ? new List<VideoInfoDto>() : Directory.GetFiles(root, "*", SearchOption.AllDirectories)
			.Where(f => videoTypes.Contains(System.IO.Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f)
			.Select(f => new VideoInfoDto { Path = f, Title = System.IO.Path.GetFileNameWithoutExtension(f) }).ToList();
		if (LoadFromMediaSucceed != null) LoadFromMediaSucceed(videos);
	}
}
