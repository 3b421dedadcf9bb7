// The Unity player stand-in: loads a scene from the scene table and plays it on virtual time, taking the
// commands the README lists (show, click, type, drag, up, touch, gaze, magnet, key, wait, frames, scene, quit), scroll (a list to its end) and the head's nod and turn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityPlayer
{
	public class ScenePlayer
	{
		readonly SceneTable table = new SceneTable();
		readonly TextWriter output;
		PointerEventData held;
		GameObject heldObject, gazed;
		public bool quit;

		/// <summary>A new run of the player: the engine is reset and PlayerPrefs and files live in dataFolder.</summary>
		public ScenePlayer(string dataFolder, TextWriter output)
		{
			this.output = output;
			Application.dataFolder = dataFolder;
			Debug.Output = s => output.WriteLine(s);
			Engine.Reset();
			OneSignal.tags.Clear();
			Engine.SceneBuilder = table.Build;
			Engine.Quit += s => quit = true;
		}

		public void Load(string scene) { Engine.DoLoad(scene); Engine.Step(); }

		public void Run(TextReader commands)
		{
			string line;
			while (!quit && (line = commands.ReadLine()) != null) Do(line);
		}

		public void Do(string line)
		{
			string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			string rest = a.Length > 1 ? line.Trim().Substring(a[0].Length).Trim() : "";
			switch (a[0])
			{
				case "show": output.Write(a.Length > 1 ? Inspect(Find(rest)) : Show()); break;
				case "click": Click(Find(a[1])); break;
				case "type": Type(Find(a[1]), rest.Substring(a[1].Length).Trim()); break;
				case "drag": Drag(Find(a[1]), Num(a[2]), Num(a[3])); break;
				case "up": Up(); break;
				case "touch": Touch(Find(a[1])); break;
				case "gaze": Physics.gazeOffset = new Vector3(a.Length > 2 ? Num(a[2]) : 0, 0, 0); Gaze(Find(a[1])); break;
				case "magnet": CardboardMagnetSensor.Click(); Engine.Step(); break;
				case "nod": Head(new[] { 5f, 10, 15, 20, 15, 10, 5, 0 }, null); break;
				case "turn": Head(null, Num(a[1])); break;
				case "scroll": Scroll(Find(a[1])); break;
				case "key": Input.PressKey(a[1] == "Back" ? KeyCode.Escape : (KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Step(); break;
				case "wait": Engine.Wait(Num(a[1])); break;
				case "frames": for (int i = 0; i < int.Parse(a[1]); i++) Engine.Step(); break;
				case "scene": Load(a[1]); break;
				case "quit": quit = true; break;
				default: output.WriteLine("unknown command: " + a[0]); break;
			}
		}

		static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		GameObject Find(string path)
		{
			GameObject go = SceneTable.Lookup(path);
			if (go == null) throw new ArgumentException("no object " + path + " in " + Engine.sceneName);
			return go;
		}

		static string PathOf(GameObject go) { return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name; }
		static Vector2 ScreenPoint(GameObject go) { Vector3 p = go.transform.position; return new Vector2(p.x, p.y); }

		/// <summary>
		/// Only the components on go itself receive the call. Unity's EventSystem instead walks up
		/// from the hit object to the first parent holding a handler of that kind, so a handler on
		/// a parent is reached in Unity but not here.
		/// </summary>
		static void Pointer<T>(GameObject go, Action<T> call) where T : class
		{
			foreach (T h in go.GetComponents<Component>().OfType<T>().ToList()) call(h);
		}

		void Click(GameObject go)
		{
			PointerEventData e = new PointerEventData { position = ScreenPoint(go), pressPosition = ScreenPoint(go), pointerPress = go };
			Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(e));
			Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(e));
			Pointer<IPointerClickHandler>(go, h => h.OnPointerClick(e));
			SendIfActive(go, "OnMouseDown"); SendIfActive(go, "OnMouseUpAsButton");
			Toggle toggle = go.GetComponents<Toggle>().FirstOrDefault();
			if (toggle != null && toggle.interactable) toggle.isOn = !toggle.isOn;
			UnityEngine.UI.Button button = go.GetComponents<UnityEngine.UI.Button>().FirstOrDefault();
			if (button != null && button.interactable && button.isActiveAndEnabled) button.onClick.Invoke();
			Engine.Step();
		}

		static void SendIfActive(GameObject go, string message) { if (go.activeInHierarchy) go.SendMessage(message, SendMessageOptions.DontRequireReceiver); }

		void Type(GameObject go, string text)
		{
			InputField field = go.GetComponent<InputField>();
			field.text = text;
			field.onEndEdit.Invoke(field.text);
			Engine.Step();
		}

		/// <summary>
		/// Unity's EventSystem also sends initialize-potential-drag and begin-drag, starts dragging
		/// only past its drag threshold, and sends end-drag on release. This sends pointer down,
		/// then OnDrag in five equal steps (drag 100 0 moves the pointer by 20 each frame), and the
		/// pointer up comes only from the next Up.
		/// </summary>
		void Drag(GameObject go, float dx, float dy)
		{
			Up();
			Vector2 start = ScreenPoint(go);
			held = new PointerEventData { position = start, pressPosition = start, pointerPress = go };
			heldObject = go;
			Input.SetTouch(start, TouchPhase.Began);
			Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(held));
			Engine.Step();
			const int steps = 5;
			for (int i = 0; i < steps; i++)
			{
				held.delta = new Vector2(dx / steps, dy / steps);
				held.position = held.position + held.delta;
				Input.SetTouch(held.position, TouchPhase.Moved);
				Pointer<IDragHandler>(go, h => h.OnDrag(held));
				Engine.Step();
			}
			held.delta = Vector2.zero;
		}

		void Up()
		{
			if (held == null) return;
			Input.SetTouch(held.position, TouchPhase.Ended);
			PointerEventData e = held;
			held = null;
			Pointer<IPointerUpHandler>(heldObject, h => h.OnPointerUp(e));
			Engine.Step();
		}

		void Touch(GameObject go)
		{
			Up();
			Physics.gazeTarget = go;
			Physics.gazeOffset = Vector3.zero;
			GameObject receiver = go.GetComponents<Component>().Any(c => c is IPointerDownHandler) || table.screenPath == null ? go : Find(table.screenPath);
			Vector2 p = ScreenPoint(go);
			PointerEventData e = new PointerEventData { position = p, pressPosition = p, pointerPress = receiver };
			Input.SetTouch(p, TouchPhase.Began);
			Pointer<IPointerDownHandler>(receiver, h => h.OnPointerDown(e));
			Engine.Step();
			Input.SetTouch(p, TouchPhase.Ended);
			Pointer<IPointerUpHandler>(receiver, h => h.OnPointerUp(e));
			Engine.Step();
		}

		// a list dragged to its end: its collider meets the trigger tagged MoreItem (the lists page on that)
		void Scroll(GameObject go)
		{
			// No physics runs here: OnTriggerEnter goes only to the list's object. Unity's physics
			// would also call it on the MoreItem object, and it needs a Rigidbody on one of the
			// two.
			Collider more = GameObject.FindGameObjectsWithTag("MoreItem").Select(m => m.GetComponent<Collider>()).FirstOrDefault(c => c != null);
			if (more != null) go.SendMessage("OnTriggerEnter", more, SendMessageOptions.DontRequireReceiver);
			Engine.Step();
		}

		void Gaze(GameObject go)
		{
			GameObject cursor = GameObject.FindGameObjectsWithTag("Cursor").FirstOrDefault();
			if (cursor == null) { cursor = new GameObject("Cursor"); cursor.tag = "Cursor"; cursor.AddComponent<SphereCollider>().isTrigger = true; }
			Collider c = cursor.GetComponents<Collider>().FirstOrDefault() ?? cursor.AddComponent<SphereCollider>();
			if (gazed != null && gazed != go && gazed.activeInHierarchy) gazed.SendMessage("OnTriggerExit", c, SendMessageOptions.DontRequireReceiver);
			gazed = go;
			Physics.gazeTarget = go;
			go.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
			Engine.Step();
		}

		// the Cardboard head tracker moves the head tagged CardboardHead: a nod tips it 20 degrees down and back up
		// over 8 frames; a turn swings it to a heading (yaw) over 4 frames
		static void Head(float[] pitches, float? yaw)
		{
			Transform head = GameObject.FindWithTag("CardboardHead").transform;
			Vector3 from = head.localEulerAngles;
			for (int i = 1; i <= (pitches == null ? 4 : pitches.Length); i++)
			{
				head.localEulerAngles = new Vector3(pitches == null ? from.x : pitches[i - 1], yaw == null ? from.y : from.y + (yaw.Value - from.y) * i / 4f, 0);
				Engine.Step();
			}
		}

		// ---------- what would be on screen ----------
		public string Show()
		{
			StringBuilder sb = new StringBuilder("scene " + Engine.sceneName + "\n");
			foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
			{
				string seen = Seen(go);
				if (seen.Length > 0) sb.Append("  ").Append(PathOf(go)).Append(seen).Append('\n');
			}
			return sb.ToString();
		}

		static string Seen(GameObject go)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Behaviour && !((Behaviour)c).enabled) continue;
				if (c is Text) sb.Append(" text=\"" + ((Text)c).text + "\"");
				else if (c is TextMesh && ((TextMesh)c).text != "") sb.Append(" text=\"" + ((TextMesh)c).text + "\"");
				else if (c is InputField) sb.Append(" input=\"" + ((InputField)c).text + "\"");
				else if (c is Toggle) sb.Append(((Toggle)c).isOn ? " [x]" : " [ ]");
				else if (c is Slider) sb.Append(" slider=" + ((Slider)c).value.ToString(CultureInfo.InvariantCulture));
				else if (c is Image && ((Image)c).sprite != null) sb.Append(" image=" + ((Image)c).sprite.name);
				else if (c is RawImage && ((RawImage)c).texture != null) sb.Append(" image=" + ((RawImage)c).texture.name);
				else if (c is CanvasGroup && ((CanvasGroup)c).alpha < 1) sb.Append(" alpha=" + ((CanvasGroup)c).alpha.ToString("0.##", CultureInfo.InvariantCulture));
				else if (c is MeshFilter) sb.Append(" mesh=" + ((MeshFilter)c).mesh.name);   // a model loaded at run time
			}
			return sb.ToString();
		}

		public static string Inspect(GameObject go)
		{
			Transform t = go.transform;
			StringBuilder sb = new StringBuilder(PathOf(go) + (go.activeInHierarchy ? "" : " (inactive)") + "\n");
			sb.AppendFormat("  Transform position={0} rotation={1} scale={2}\n", t.position, t.eulerAngles, t.localScale);
			foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
			{
				sb.Append("  ").Append(c.GetType().Name);
				for (Type type = c.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						sb.Append(' ').Append(f.Name).Append('=').Append(Value(f.GetValue(c)));
				sb.Append('\n');
			}
			return sb.ToString();
		}

		static string Value(object v)
		{
			if (v == null || (v is UnityEngine.Object && (UnityEngine.Object)v == null)) return "null";
			if (v is UnityEngine.Object) return ((UnityEngine.Object)v).name;
			if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
			if (v is string) return "\"" + v + "\"";
			if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Value)) + "]";
			return v.ToString();
		}
	}
}
