// Stand-in for the Unity player loop, on virtual time: object lifetime (Awake, OnEnable, Start, Update, LateUpdate,
// FixedUpdate, OnDisable, OnDestroy), coroutines, Invoke, SendMessage, Instantiate, Destroy, scene loading, and the
// scene stand-in that fills a scene's serialized fields with blank objects. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class InvokeEntry { public MonoBehaviour owner; public string method; public float at, repeat; }

		static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> persistent = new HashSet<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		internal static bool buildingPrefab;
		static bool building;
		static float fixedTime;

		/// <summary>Builds a scene's objects by name (the player's scene table); returns false for an unknown scene.</summary>
		public static Func<string, bool> SceneBuilder;
		public static string sceneName = "";
		public static int sceneIndex;
		static string pendingScene;
		internal static AsyncOperation pendingLoad;
		public static event Action<string> Quit;
		public static int frameCount;

		/// <summary>Clears everything: a new run of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject go in AllObjects()) Kill(go);   // the last run's objects are gone: they read as null (singletons)
			roots.Clear(); persistent.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
			pendingScene = null; pendingLoad = null; sceneName = ""; frameCount = 0; fixedTime = 0;
			Time.time = 0; Input.Clear(); Camera.mainCamera = null; PlayerPrefs.Reload(); Physics.gazeTarget = null; Physics.gazeOffset = Vector3.zero; Resources.Clear(); Quit = null;
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		public static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToList(); } }
		public static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in Roots) Walk(r.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all) { all.Add(t.gameObject); foreach (Transform c in t.children.ToArray()) Walk(c, all); }

		// ---------- lifetime ----------
		internal static MethodInfo Method(Type type, string name, int args = -1)
		{
			string key = type.FullName + "|" + name + "|" + args;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && (args < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == args))
					.OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			methodCache[key] = m;
			return m;
		}

		internal static object Call(MonoBehaviour mb, string name, object[] args)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return null;
			object[] pass = Arguments(m, args);
			if (pass == null) return null;
			try { return m.Invoke(mb, pass); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static object[] Arguments(MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 0) return new object[0];
			object v = args == null ? null : args[0];
			Type p = ps[0].ParameterType;
			if (v == null) return p.IsValueType ? null : new object[] { null };
			if (!p.IsInstanceOfType(v))
			{
				try { v = Convert.ChangeType(v, p); } catch (Exception) { return null; }
			}
			return new object[] { v };
		}

		static void Message(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name, 0);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, null);
				if (r is IEnumerator && (name == "Start")) StartCoroutine(mb, (IEnumerator)r, null);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static Component AddComponent(GameObject go, Type type, bool awake)
		{
			// An abstract type is swapped for a fixed concrete one: Collider becomes a
			// BoxCollider, Renderer a MeshRenderer, Selectable a Button, and so on. Any other
			// abstract type gives null. Unity refuses to add an abstract component at all.
			if (type.IsAbstract) type = Concrete(type);
			if (type == null) return null;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(go);
			go.components.Add(c);
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponents<Component>().All(x => !rc.type.IsInstanceOfType(x))) AddComponent(go, rc.type, awake);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				behaviours.Add(mb);
				if (awake && !building && go.activeInHierarchy) Awaken(mb);
			}
			return c;
		}

		static Type Concrete(Type t)
		{
			if (t == typeof(Collider)) return typeof(BoxCollider);
			if (t == typeof(Renderer)) return typeof(MeshRenderer);
			if (t == typeof(UI.Graphic) || t == typeof(UI.MaskableGraphic)) return typeof(UI.Image);
			if (t == typeof(UI.Selectable)) return typeof(UI.Button);
			if (t == typeof(Texture)) return typeof(Texture2D);
			return null;
		}

		internal static Component AddBlankComponent(GameObject go, Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) || type.IsInterface) return null;
			Component c = AddComponent(go, type, false);
			if (c is MonoBehaviour && !building) { Fill((MonoBehaviour)c); if (go.activeInHierarchy) Awaken((MonoBehaviour)c); }
			return c;
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Message(mb, "OnEnable");
		}

		internal static List<MonoBehaviour> LiveBehaviours(GameObject go)
		{
			return go.GetComponentsInChildren<MonoBehaviour>(false).Where(m => m.enabled && m.awoken).ToList();
		}

		internal static void Activated(GameObject go)
		{
			if (building) return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(false).ToList())
				if (mb.gameObject.activeInHierarchy && !mb.destroyed) Awaken(mb);
		}

		internal static void Enabled(MonoBehaviour mb) { if (!building) Awaken(mb); }

		internal static void Disabled(MonoBehaviour mb)
		{
			if (!mb.awoken) return;
			if (!mb.gameObject.activeInHierarchy) coroutines.RemoveAll(c => c.owner == mb);
			Message(mb, "OnDisable");
		}

		/// <summary>Starts building a scene: Awake waits until EndBuild, after the fields are filled.</summary>
		public static void BeginBuild() { building = true; }
		public static void EndBuild(IEnumerable<MonoBehaviour> sceneBehaviours)
		{
			foreach (MonoBehaviour mb in sceneBehaviours.Concat(behaviours.Where(b => !b.awoken)).Distinct().ToList()) Fill(mb);
			building = false;
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awaken(mb);
		}

		// ---------- the scene stand-in ----------
		/// <summary>Fills the null serialized fields of a scene behaviour as the scene would.</summary>
		public static void Fill(MonoBehaviour mb)
		{
			if (mb.GetType().Assembly == typeof(Engine).Assembly) return;
			foreach (FieldInfo f in SerializedFields(mb.GetType()))
			{
				// A HideInInspector field is left as it is, so a hidden string or array can stay
				// null here. Unity still serializes such a field and gives it "" or an empty
				// array.
				if (f.GetCustomAttribute<HideInInspector>() != null) continue;
				Type ft = f.FieldType;
				// Only strings and arrays get empty values. A null List<T> field or a field of a
				// [Serializable] class stays null here, where Unity's deserialization gives an
				// empty list or a new instance.
				if (ft == typeof(string) || ft.IsArray) { if (f.GetValue(mb) == null) f.SetValue(mb, ft.IsArray ? Array.CreateInstance(ft.GetElementType(), 0) : (object)""); }   // as Unity: "" and empty arrays, never null
				if (typeof(Object).IsAssignableFrom(ft))
				{
					if ((f.GetValue(mb) as Object) == null) f.SetValue(mb, SceneValue(mb, ft, f.Name));
				}
				else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
				{
					Array a = (Array)f.GetValue(mb);
					for (int i = 0; i < a.Length; i++)
						if ((a.GetValue(i) as Object) == null) a.SetValue(SceneValue(mb, ft.GetElementType(), f.Name + i), i);
				}
			}
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) && !f.IsNotSerialized && !f.IsInitOnly)
						yield return f;
		}

		static Object SceneValue(MonoBehaviour mb, Type type, string name)
		{
			if (type == typeof(GameObject) || type == typeof(Object)) return NewBlank(name, mb.transform);
			if (typeof(Component).IsAssignableFrom(type))
			{
				// a manager or camera is the scene's one instance; a UI element (Text, InputField, ...) is its own object
				if ((typeof(MonoBehaviour).IsAssignableFrom(type) && !typeof(EventSystems.UIBehaviour).IsAssignableFrom(type)) || type == typeof(Camera))
				{
					Component found = AllObjects().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
					if (found != null) return found;
				}
				GameObject go = NewBlank(name, mb.transform);
				return typeof(Transform).IsAssignableFrom(type) ? go.transform : go.GetComponent(type);
			}
			Object asset = Activator.CreateInstance(type.IsAbstract ? Concrete(type) : type, true) as Object;
			if (asset != null) asset.name = name;
			return asset;
		}

		/// <summary>A blank object: a scene object whose content is unknown.</summary>
		public static GameObject NewBlank(string name, Transform parent)
		{
			GameObject go = new GameObject(name, parent);
			go.blank = true;
			return go;
		}

		internal static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			string[] parts = path.Split('/');
			List<GameObject> candidates = Roots.Where(r => r.name == parts[0]).ToList();
			GameObject hit = null;
			if (parts.Length == 1)
			{
				List<GameObject> all = AllObjects().Where(g => g.name == path).ToList();
				// When no active object has a bare name, this falls back to an inactive one.
				// Unity's GameObject.Find returns only active objects.
				hit = all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
			}
			else
			{
				foreach (GameObject r in candidates.OrderBy(r => r.activeInHierarchy ? 0 : 1))
				{
					Transform t = r.transform;
					for (int i = 1; i < parts.Length && t != null; i++) t = t.children.FirstOrDefault(c => c.name == parts[i] && !c.destroyed);
					if (t != null) { hit = t.gameObject; break; }
				}
			}
			// Unity's GameObject.Find gives null for a name it can't find, but a miss is never
			// null here. The steps below reuse the roots or children already on the path and make
			// blank objects for the rest. For example, "UI/Panel" with no UI root makes a blank UI
			// root and a blank Panel under it.
			if (hit != null) return hit;
			// the scene held it: a new blank object at that path
			Transform parent = null;
			for (int i = 0; i < parts.Length - 1; i++)
			{
				Transform next = parent == null ? Roots.FirstOrDefault(r => r.name == parts[i])?.transform : parent.children.FirstOrDefault(c => c.name == parts[i]);
				parent = next ?? NewBlank(parts[i], parent).transform;
			}
			return NewBlank(parts[parts.Length - 1], parent);
		}

		// ---------- messages, coroutines, invokes ----------
		internal static void SendMessage(GameObject go, string method, object[] args, bool broadcast)
		{
			if (!go.activeInHierarchy) return;
			List<GameObject> targets = broadcast ? go.GetComponentsInChildren<Transform>(false).Select(t => t.gameObject).ToList() : new List<GameObject> { go };
			foreach (GameObject t in targets)
				foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
					if (Method(mb.GetType(), method) != null && Call(mb, method, args) is IEnumerator r) StartCoroutine(mb, r, method);   // a coroutine, as Unity starts it
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			Coroutine c = new Coroutine { owner = owner, method = method };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == owner && (method == null || c.method == method)).ToList()) { c.done = true; coroutines.Remove(c); }
		}

		static void Advance(Coroutine c)
		{
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); c.done = true; break; }
				if (c.done) break;
				if (!more) { c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				c.waitFor = y;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c)
		{
			object w = c.waitFor;
			if (w is WaitForSeconds) return Time.time >= c.resumeAt;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.owner.destroyed) { coroutines.Remove(c); continue; }
				if (Ready(c)) Advance(c);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.OrderBy(i => i.at).ToList())
			{
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (!invokes.Contains(e) || e.at > Time.time + 1e-4f) continue;
				if (e.repeat < 0) invokes.Remove(e);
				else e.at += Math.Max(e.repeat, Time.deltaTime);
				if (e.owner.isActiveAndEnabled || e.repeat < 0) Call(e.owner, e.method, null);
			}
		}

		// ---------- the frame ----------
		static IEnumerable<MonoBehaviour> Live()
		{
			return behaviours.Where(m => !m.destroyed && m.awoken && m.isActiveAndEnabled).ToList();
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step()
		{
			frameCount++;
			foreach (MonoBehaviour mb in Live()) if (!mb.started && mb.isActiveAndEnabled) { mb.started = true; Message(mb, "Start"); }
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Live()) if (mb.started && mb.isActiveAndEnabled) Message(mb, "FixedUpdate");
			}
			foreach (MonoBehaviour mb in Live()) if (mb.started && mb.isActiveAndEnabled) Message(mb, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Live()) if (mb.started && mb.isActiveAndEnabled) Message(mb, "LateUpdate");
			FlushDestroy();
			Input.EndFrame();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; DoLoad(s); }
			Time.time += Time.deltaTime;
		}

		/// <summary>Runs frames until the given seconds of virtual time have passed.</summary>
		public static void Wait(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end - 1e-4f) Step();
		}

		// ---------- destroy, instantiate ----------
		internal static void Destroy(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed || toDestroy.Contains(o)) return;
			toDestroy.Add(o);
		}

		static void FlushDestroy()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (MonoBehaviour mb in LiveBehaviours(go)) { Message(mb, "OnDisable"); }
				foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true)) if (mb.awoken) Message(mb, "OnDestroy");
				foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) Kill(t.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go); persistent.Remove(go);
				return;
			}
			Component c = o as Component;
			if (c != null)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.awoken) { if (mb.isActiveAndEnabled) Message(mb, "OnDisable"); Message(mb, "OnDestroy"); }
				c.destroyed = true;
				if (c.gameObject != null) c.gameObject.components.Remove(c);
				behaviours.Remove(mb);
				return;
			}
			o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c); }
			coroutines.RemoveAll(c => c.owner.gameObject == go);
			invokes.RemoveAll(i => i.owner.gameObject == go);
		}

		internal static Object Instantiate(Object original, Transform parent)
		{
			if (original is GameObject || original is Component)
			{
				GameObject src = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
				Dictionary<Object, Object> map = new Dictionary<Object, Object>();
				bool wasBuilding = building;
				building = true;
				GameObject copy = Clone(src, parent, map);
				copy.name = src.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> kv in map.ToList())
					if (kv.Key is Component && !(kv.Key is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
				building = wasBuilding;
				if (!building) Activated(copy);
				return map[original];
			}
			// An object that is neither a GameObject nor a Component comes back as a new instance
			// of its type with only the name carried over. Unity's Instantiate copies the asset's
			// data.
			Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
			asset.name = original.name + "(Clone)";
			return asset;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			List<Transform> children = src.transform.children.ToList();   // as they were: the copy may go under src itself
			GameObject go = new GameObject(src.name, parent);
			go.isPrefab = false;
			if (parent == null) AddRoot(go);
			go.tag = src.tag; go.layer = src.layer; go.active = src.active; go.blank = src.blank; go.sceneMade = src.sceneMade;
			Transform st = src.transform, t = go.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
			map[src] = go; map[st] = t;
			foreach (Component c in src.components) if (!(c is Transform)) map[c] = AddComponent(go, c.GetType(), false);
			foreach (Transform child in children) Clone(child.gameObject, t, map);
			return go;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engineType = src.GetType().Assembly == typeof(Engine).Assembly;
			IEnumerable<FieldInfo> fields = engineType ? AllFields(src.GetType()) : SerializedFields(src.GetType());
			foreach (FieldInfo f in fields) f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour) ((Behaviour)dst).enabled = ((Behaviour)src).enabled;
		}

		static IEnumerable<FieldInfo> AllFields(Type type)
		{
			for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) yield return f;
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Events.UnityEventBase) return ((Events.UnityEventBase)v).CopyFor(x => Remap(x, map) as Object);   // as Unity: the copy's own event
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) copy.Add(Remap(e, map));
				return copy;
			}
			// Any other class object is shared, so the copy holds the same reference as the
			// original. Unity's Instantiate gives a [Serializable] class field its own copy and
			// does not copy a non-serializable one.
			return v;
		}

		// ---------- scenes ----------
		internal static void RequestLoad(string name) { pendingScene = name; }

		/// <summary>Loads a scene now: the old scene's objects go (but DontDestroyOnLoad ones), the builder makes the new one.</summary>
		public static void DoLoad(string name)
		{
			foreach (GameObject r in Roots.ToList()) if (!persistent.Contains(r)) DestroyNow(r);
			toDestroy.Clear();
			Camera.mainCamera = null;
			Physics.gazeTarget = null;
			sceneName = name;
			// sceneIndex grows by one on every DoLoad, and that count is what OnLevelWasLoaded
			// receives. In Unity the argument is the loaded scene's build index.
			sceneIndex++;
			// An unknown name is reported only after the old scene's objects are destroyed. That
			// leaves just the DontDestroyOnLoad objects, with sceneName set to the unknown name.
			// Unity logs this as an error and keeps the current scene.
			if (SceneBuilder == null || !SceneBuilder(name)) Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			foreach (MonoBehaviour mb in Live().ToList()) if (persistent.Contains(mb.transform.root.gameObject)) Call(mb, "OnLevelWasLoaded", new object[] { sceneIndex });
			if (pendingLoad != null) { pendingLoad.isDone = true; pendingLoad.progress = 1; pendingLoad = null; }
		}

		public static void QuitApplication() { if (Quit != null) Quit(sceneName); }
	}
}
