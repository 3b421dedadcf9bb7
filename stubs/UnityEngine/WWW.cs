// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient, file:// from disk. The setting serverAddress
// replaces the scheme and host of every http(s) URL, so the app's host names all reach the server on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
	}

	public class WWW : IDisposable
	{
		/// <summary>Where every http(s) request goes, e.g. http://127.0.0.1:5080 (null: the URL's own host).</summary>
		public static string serverAddress;
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		readonly Task task;
		readonly int startFrame;
		byte[] body;
		string failure;
		public string url { get; private set; }

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			startFrame = Engine.frameCount;
			task = Task.Run(() => Fetch(url, form));
		}

		public static string Target(string url)
		{
			if (serverAddress == null || !(url.StartsWith("http://") || url.StartsWith("https://"))) return url;
			Uri u = new Uri(url);
			return serverAddress.TrimEnd('/') + u.PathAndQuery;
		}

		async Task Fetch(string address, WWWForm form)
		{
			try
			{
				if (address.StartsWith("file://"))
				{
					string path = Uri.UnescapeDataString(address.Substring(7));
					if (File.Exists(path)) body = File.ReadAllBytes(path); else failure = "Couldn't open file " + path;
					return;
				}
				HttpResponseMessage reply = form == null ? await client.GetAsync(Target(address))
					: await client.PostAsync(Target(address), new FormUrlEncodedContent(form.fields));
				body = await reply.Content.ReadAsByteArrayAsync();
				if ((int)reply.StatusCode >= 400) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e) { failure = "Cannot connect to destination host (" + e.Message + ")"; body = new byte[0]; }
		}

		// a request is done by the frame after the one that started it: the loop waits for the network
		public bool isDone
		{
			get
			{
				if (Engine.frameCount <= startFrame && !task.IsCompleted) return false;
				task.Wait();
				return true;
			}
		}
		void Finish() { task.Wait(); }
		public string error { get { Finish(); return failure; } }
		public byte[] bytes { get { Finish(); return body ?? new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }
		public Texture2D texture { get { Texture2D t = new Texture2D(8, 8) { name = url }; t.LoadImage(bytes); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(bytes); tex.name = url; }
		public AudioClip GetAudioClip(bool threeD, bool stream) { return new AudioClip { name = url }; }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }
		public void Dispose() { }
	}
}
