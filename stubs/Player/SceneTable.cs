// Part of the Unity player stand-in: the scene table. Scenes are not written; for each scene the table lays out
// the few objects (by path) that carry its scripts, as far as the code needs to find them. Grammar, one a line:
//   scene NAME ASSEMBLY            starts (or, in another file, goes on with) a scene whose scripts come from ASSEMBLY
//   [-]PATH: Type Type ...         an object (inactive with -) carrying these components
//   PATH.Type.member = v, v        a value: numbers, text, "x y z", or paths of objects for object fields (member.sub: in a struct field)
//   PATH.tag = TAG                 the object's tag
//   PATH.event -> [PATH:]Type.Method   a persistent listener of a Button/Toggle/InputField/Slider event
//   screen PATH                    what a tap off every UI element lands on (a full-screen touch area)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

namespace UnityPlayer
{
	public class SceneTable
	{
		class SceneDef { public string assembly; public List<string> lines = new List<string>(); }
		readonly Dictionary<string, SceneDef> scenes = new Dictionary<string, SceneDef>();
		public string screenPath;

		public SceneTable()
		{
			Assembly me = typeof(SceneTable).Assembly;
			foreach (string res in me.GetManifestResourceNames().Where(r => r.EndsWith(".scenes")))
				using (StreamReader r = new StreamReader(me.GetManifestResourceStream(res))) Parse(r.ReadToEnd());
		}

		void Parse(string text)
		{
			SceneDef current = null;
			foreach (string raw in text.Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				if (line.StartsWith("scene "))
				{
					string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (!scenes.TryGetValue(p[1], out current)) scenes[p[1]] = current = new SceneDef { assembly = p[2] };
				}
				else current.lines.Add(line);
			}
		}

		public bool Build(string scene)
		{
			SceneDef def;
			if (!scenes.TryGetValue(scene, out def)) return false;
			Assembly app = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == def.assembly) ?? Assembly.Load(def.assembly);
			Application.version = app.GetName().Version.ToString(3);
			List<MonoBehaviour> made = new List<MonoBehaviour>();
			List<GameObject> inactive = new List<GameObject>();
			screenPath = null;
			Engine.BeginBuild();
			try
			{
				foreach (string line in def.lines)
				{
					if (line.StartsWith("screen ")) { screenPath = line.Substring(7).Trim(); continue; }
					int arrow = line.IndexOf("->"), eq = line.IndexOf(" = "), colon = line.IndexOf(':');
					if (arrow > 0) Wire(app, line.Substring(0, arrow).Trim(), line.Substring(arrow + 2).Trim());
					else if (eq > 0) Assign(app, line.Substring(0, eq).Trim(), line.Substring(eq + 3).Trim());
					else if (colon > 0)
					{
						string path = line.Substring(0, colon).Trim();
						bool off = path.StartsWith("-");
						GameObject go = Make(off ? path.Substring(1) : path);
						foreach (string t in line.Substring(colon + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries))
						{
							Component c = go.GetComponent(Resolve(app, t)) ?? go.AddComponent(Resolve(app, t));
							if (c is MonoBehaviour && !made.Contains((MonoBehaviour)c)) made.Add((MonoBehaviour)c);
						}
						if (off) inactive.Add(go);
					}
					else throw new FormatException("scene table: " + line);
				}
				foreach (GameObject go in inactive) go.SetActive(false);
			}
			finally { Engine.EndBuild(made); }
			return true;
		}

		static GameObject Make(string path)
		{
			Transform parent = null;
			GameObject go = null;
			foreach (string part in path.Split('/'))
			{
				Transform next = parent == null ? Engine.Roots.FirstOrDefault(r => r.name == part)?.transform
					: Children(parent).FirstOrDefault(c => c.name == part);
				if (next == null) { go = Engine.NewBlank(part, parent); next = go.transform; }
				go = next.gameObject;
				parent = next;
			}
			return go;
		}

		static IEnumerable<Transform> Children(Transform t) { return Enumerable.Range(0, t.childCount).Select(t.GetChild); }

		/// <summary>An object of the scene by path, active or not, without making a blank one.</summary>
		public static GameObject Lookup(string path)
		{
			Transform t = null;
			foreach (string part in path.Split('/'))
			{
				IEnumerable<Transform> pool = t == null ? Engine.Roots.Select(r => r.transform) : Children(t);
				t = pool.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t.gameObject;
		}

		static Type Resolve(Assembly app, string name)
		{
			foreach (Assembly a in new[] { app, typeof(GameObject).Assembly }.Concat(app.GetReferencedAssemblies().Select(Assembly.Load)).Concat(AppDomain.CurrentDomain.GetAssemblies()))
			{
				Type t = a.GetType(name) ?? a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			throw new TypeLoadException("scene table: no type " + name);
		}

		void Assign(Assembly app, string left, string value)
		{
			if (left.EndsWith(".tag")) { Make(left.Substring(0, left.Length - 4)).tag = value; return; }
			int dot1 = left.IndexOf('.', left.LastIndexOf('/') + 1), dot2 = left.IndexOf('.', dot1 + 1);
			GameObject go = Make(left.Substring(0, dot1));
			Type type = Resolve(app, left.Substring(dot1 + 1, dot2 - dot1 - 1));
			object target = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.GetComponent(type);
			Set(target, type, left.Substring(dot2 + 1).Split('.'), 0, value);
		}

		// PATH.Type.field.sub = v: a member of a serialized struct field, as the inspector sets it
		static void Set(object target, Type type, string[] members, int i, string value)
		{
			FieldInfo f = type.GetField(members[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			PropertyInfo p = f == null ? type.GetProperty(members[i]) : null;
			Type mt = f != null ? f.FieldType : p.PropertyType;
			object v = i + 1 < members.Length ? (f != null ? f.GetValue(target) : p.GetValue(target)) : Parse(mt, value);
			if (i + 1 < members.Length) Set(v, mt, members, i + 1, value);   // v is the boxed struct: set inside, then put it back
			if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
		}

		static object Parse(Type t, string value)
		{
			if (t.IsArray)
			{
				string[] items = value.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				Array a = Array.CreateInstance(t.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Parse(t.GetElementType(), items[i]), i);
				return a;
			}
			if (t == typeof(GameObject)) return Make(value);
			if (typeof(Component).IsAssignableFrom(t)) return typeof(Transform).IsAssignableFrom(t) ? Make(value).transform : Make(value).GetComponent(t);
			if (t == typeof(Vector3) || t == typeof(Vector2))
			{
				float[] n = value.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
				Vector3 v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
				return t == typeof(Vector2) ? (object)(Vector2)v : v;
			}
			if (t.IsEnum) return Enum.Parse(t, value);
			return Convert.ChangeType(value.Trim('"'), t, System.Globalization.CultureInfo.InvariantCulture);
		}

		void Wire(Assembly app, string left, string right)
		{
			int dot = left.LastIndexOf('.');
			GameObject go = Make(left.Substring(0, dot));
			string evName = left.Substring(dot + 1);
			string targetPath = null;
			int colon = right.IndexOf(':');
			if (colon > 0) { targetPath = right.Substring(0, colon); right = right.Substring(colon + 1); }
			int mdot = right.LastIndexOf('.');
			Type type = Resolve(app, right.Substring(0, mdot));
			string method = right.Substring(mdot + 1);
			Component source = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().GetField(evName) != null && typeof(UnityEventBase).IsAssignableFrom(c.GetType().GetField(evName).FieldType))
				?? go.AddComponent<UnityEngine.UI.Button>();
			UnityEventBase ev = (UnityEventBase)source.GetType().GetField(evName).GetValue(source);
			Component target = targetPath != null ? Make(targetPath).GetComponent(type) : null;
			Func<Component> find = () => target ?? Engine.AllObjects().SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType);
			MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(x => x.Name == method);
			if (target != null) ev.AddPersistentListener(target, m);
			else if (m.GetParameters().Length == 0) ev.AddPersistentListener(new UnityAction(() => m.Invoke(find(), null)));
			else ev.AddPersistentListener(new UnityAction<object>(a => m.Invoke(find(), new[] { a })));
		}
	}
}
