// Stand-in for the rest of UnityEngine the scripts use: Application, Time, Debug, PlayerPrefs, Input, Screen,
// SystemInfo, Resources, Physics, Camera, colliders, renderers, assets, lights, audio, attributes and enums.
// Rendering, physics simulation, audio and devices are not rebuilt: these keep the values the code sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, ChineseSimplified = 40, ChineseTraditional = 41 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { LandscapeLeft = 3, LandscapeRight = 4 }
	public enum ScreenOrientation { LandscapeLeft = 3, LandscapeRight = 4 }
	public enum BatteryStatus { Charging = 1 }
	public enum FilterMode { Trilinear = 2 }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, DXT1 = 10 }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public enum RigidbodyConstraints { None = 0, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public enum LightType { Spot, Directional, Point }
	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
	public enum LightShadows { None, Hard, Soft }

	public static class Application
	{
		/// <summary>Settings of the stand-in (the machine the app runs on): a folder, the language, the network.</summary>
		public static string dataFolder = Path.Combine(Path.GetTempPath(), "unity-player");
		public static SystemLanguage language = SystemLanguage.English;
		public static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> openedURLs = new List<string>();

		public static string persistentDataPath { get { Directory.CreateDirectory(dataFolder); return dataFolder; } }
		/// <summary>Setting: the app's shipped files (the player carries 002_Assets/StreamingAssets beside itself).</summary>
		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		/// <summary>Setting: the player's bundle version (the scene table sets it from the app's project file).</summary>
		public static string version = "";
		public static SystemLanguage systemLanguage { get { return language; } }
		public static NetworkReachability internetReachability { get { return reachability; } }
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLoad(name); return Engine.pendingLoad = new AsyncOperation(); }
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitApplication(); }
	}

	public class AsyncOperation { public bool isDone; public float progress; }
	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at one sixtieth of a second in this stub, while Unity measures the time the last
		/// frame took.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static Action<string> Output = Console.WriteLine;
		public static void Log(object message) { Output(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Errors go through Log unmarked here; Unity logs them as errors, apart from plain
		/// messages.
		/// </summary>
		public static void LogError(object message) { Log(message); }
		public static void LogException(Exception e) { Output("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> prefs;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Reload() { prefs = null; }
		static Dictionary<string, JsonElement> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return prefs;
			}
		}
		static void Set(string key, object value) { Prefs[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs)); }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { JsonElement e; return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { JsonElement e; int v; return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out v) ? v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { JsonElement e; return Prefs.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue; }
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>Input, fed by the player's commands (touch, drag, key) instead of a device.</summary>
	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Always 0 in this stub; Unity reads the named axis from the input settings and devices.
		/// </summary>
		public static float GetAxis(string name) { return 0; }

		public static void SetTouch(Vector2 position, TouchPhase phase)
		{
			Vector2 last = touches.Count > 0 ? touches[0].position : position;
			touches.Clear();
			touches.Add(new Touch { position = position, deltaPosition = position - last, phase = phase });
			mousePosition = position;
		}
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		internal static void EndFrame()
		{
			keysDown.Clear();
			for (int i = touches.Count - 1; i >= 0; i--)
			{
				Touch t = touches[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) touches.RemoveAt(i);
				else { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; touches[i] = t; }
			}
		}
		internal static void Clear() { touches.Clear(); keysDown.Clear(); }
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class SystemInfo
	{
		/// <summary>One id an install: made once in its data folder and kept there.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "device-id");
				if (!File.Exists(file)) File.WriteAllText(file, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(file);
			}
		}
		public static bool supportsGyroscope { get { return false; } }
		public static float batteryLevel { get { return 1; } }
		public static BatteryStatus batteryStatus { get { return BatteryStatus.Charging; } }
	}

	/// <summary>Assets are not shipped: each load gives a blank placeholder named after its path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static void Clear() { loaded.Clear(); }
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		static Object Load(string path, Type type)
		{
			string key = type.Name + ":" + path;
			Object o;
			if (loaded.TryGetValue(key, out o) && o != null) return o;
			string name = path.Split('/').Last();
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				Engine.buildingPrefab = true;
				try { o = Engine.NewBlank(name, null); } finally { Engine.buildingPrefab = false; }
			}
			else { o = (Object)Activator.CreateInstance(type, true); o.name = name; }
			return loaded[key] = o;
		}
	}

	public static class Physics
	{
		/// <summary>What the player's gaze or touch points at: every ray hits it, gazeOffset from its centre.</summary>
		public static GameObject gazeTarget;
		public static Vector3 gazeOffset;
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray.origin, ray.direction, out hit, maxDistance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			if (gazeTarget == null || !gazeTarget.activeInHierarchy) return false;
			Collider c = gazeTarget.GetComponent<Collider>();
			if (c == null || !c.enabled) return false;
			hit.hitCollider = c;
			hit.point = gazeTarget.transform.position + gazeOffset;
			return true;
		}
	}

	public class Camera : Behaviour
	{
		internal static Camera mainCamera;
		public static Camera main
		{
			get
			{
				if (mainCamera != null) return mainCamera;
				GameObject go = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(g => g.GetComponent<Camera>() != null);
				// With no camera tagged MainCamera, this stub makes and caches one; Unity returns
				// null. Once cached, a later retag is not seen either.
				if (go == null) { go = new GameObject("Main Camera"); go.tag = "MainCamera"; go.sceneMade = true; go.AddComponent<Camera>(); }
				return mainCamera = go.GetComponent<Camera>();
			}
		}
		/// <summary>
		/// The screen position is ignored in this stub: the ray always starts at the camera and
		/// runs along its forward, where Unity casts through the given pixel.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { public bool convex; public Mesh sharedMesh; }
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0); }
	}
	public class CharacterController : Collider
	{
		/// <summary>
		/// Grounded here means the object is at or below height 0.0001; Unity reports whether the
		/// last Move touched something below.
		/// </summary>
		public bool isGrounded { get { return transform.position.y <= 0.0001f; } }
		/// <summary>
		/// The only thing this stub collides with is a floor at y = 0. For example, at y 0.5 a move
		/// of (0, -2, 0) lands at y 0 and gives Below. Unity collides with every collider in the
		/// scene.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0) p.y = 0;
			transform.position = p;
			return p.y == 0 ? CollisionFlags.Below : CollisionFlags.None;
		}
	}
	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public RigidbodyConstraints constraints;
		public Vector3 force;
		public void AddForce(Vector3 f) { force = force + f; }
	}

	public class Renderer : Component
	{
		bool on = true;
		Material mat;
		public bool enabled { get { return on; } set { on = value; } }
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class MeshFilter : Component { public Mesh mesh = new Mesh(); }
	public class TextMesh : Component { public string text = ""; }
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}
	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1, range = 10, shadowBias, shadowNearPlane, shadowNormalBias, shadowStrength, spotAngle = 30;
		public LightRenderMode renderMode;
		public Rendering.LightShadowResolution shadowResolution;
		public LightShadows shadows;
		public LightType type = LightType.Point;
	}
	public class Canvas : Behaviour { public float scaleFactor = 1; public RenderMode renderMode; }
	public class CanvasGroup : Component
	{
		float a = 1;
		public float alpha { get { return a; } set { a = Mathf.Clamp01(value); } }   // Unity keeps it in 0..1
	}
	public class AudioListener : Behaviour { }
	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// The flag never clears by itself in this stub; in Unity, a clip that does not loop stops
		/// playing at its end.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Shader : Object { }
	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { name = shader == null ? "Default-Material" : shader.name; }
		public Color color = Color.white;
		public int renderQueue = 2000;
		public Texture mainTexture;
		public void SetColor(string prop, Color c) { values[prop] = c; if (prop == "_Color") color = c; }
		public void SetFloat(string prop, float f) { values[prop] = f; }
		public void SetTexture(string prop, Texture t) { values[prop] = t; if (prop == "_MainTex") mainTexture = t; }
		public void SetTexture(int id, Texture t) { values[id.ToString()] = t; }
	}
	public class Texture : Object { public int width, height; public FilterMode filterMode; }
	public class Texture2D : Texture
	{
		internal byte[] bytes;
		Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Each read makes a new 4 by 4 texture here; Unity returns one shared built-in texture.
		/// </summary>
		public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "white" }; } }
		/// <summary>
		/// Empty in this stub: no pixel data is uploaded, unlike Unity.
		/// </summary>
		public void Apply(bool updateMipmaps) { }
		/// <summary>Keeps the image's width and height (PNG or JPEG header); the pixels are not decoded.</summary>
		public bool LoadImage(byte[] data)
		{
			bytes = data;
			if (data == null || data.Length < 24) return false;
			if (data[0] == 0x89 && data[1] == 'P') { width = BigEndian(data, 16); height = BigEndian(data, 20); return true; }
			for (int i = 2; i + 9 < data.Length; i++)
				if (data[i] == 0xFF && (data[i + 1] == 0xC0 || data[i + 1] == 0xC2)) { height = data[i + 5] << 8 | data[i + 6]; width = data[i + 7] << 8 | data[i + 8]; return true; }
			return false;
		}
		static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture == null ? "" : texture.name }; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
	}
	public class Mesh : Object
	{
		int[][] triangles = new int[1][] { new int[0] };
		public Vector3[] normals = new Vector3[0];
		public int subMeshCount { get { return triangles.Length; } set { Array.Resize(ref triangles, value); } }
		public int[] GetTriangles(int submesh) { return triangles[submesh] ?? new int[0]; }
		public void SetTriangles(int[] t, int submesh) { triangles[submesh] = t; }
	}
	public static class RenderSettings { public static Material skybox; }

	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }
}

namespace UnityEngine.Rendering
{
	public enum LightShadowResolution { VeryHigh = 3 }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name { get; internal set; } }
	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
		public static void LoadScene(string name) { Engine.RequestLoad(name); }
	}
}
