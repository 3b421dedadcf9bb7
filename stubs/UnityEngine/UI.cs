// Stand-in for UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.Events: the UI components keep their values;
// the player's commands (click, type, drag) drive their events as Unity's EventSystem would. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
	public enum UnityEventCallState { Off = 0, RuntimeOnly = 2 }

	public abstract class UnityEventBase
	{
		// persistent listeners: the calls a scene sets up in the inspector (the player's scene table)
		internal readonly List<KeyValuePair<Delegate, UnityEventCallState>> persistent = new List<KeyValuePair<Delegate, UnityEventCallState>>();
		internal readonly List<Delegate> runtime = new List<Delegate>();
		public void RemoveAllListeners() { runtime.Clear(); }
		public void SetPersistentListenerState(int index, UnityEventCallState state) { persistent[index] = new KeyValuePair<Delegate, UnityEventCallState>(persistent[index].Key, state); }
		public void AddPersistentListener(Delegate call) { persistent.Add(new KeyValuePair<Delegate, UnityEventCallState>(call, UnityEventCallState.RuntimeOnly)); }
		// a call on one object's method: Instantiate re-points it to the copy of that object (a prefab's own buttons)
		readonly Dictionary<Delegate, KeyValuePair<Object, System.Reflection.MethodInfo>> bound = new Dictionary<Delegate, KeyValuePair<Object, System.Reflection.MethodInfo>>();
		public void AddPersistentListener(Object target, System.Reflection.MethodInfo m)
		{
			Delegate call = m.GetParameters().Length == 0 ? (Delegate)new UnityAction(() => m.Invoke(target, null)) : new UnityAction<object>(a => m.Invoke(target, new[] { a }));
			bound[call] = new KeyValuePair<Object, System.Reflection.MethodInfo>(target, m);
			AddPersistentListener(call);
		}
		internal UnityEventBase CopyFor(Func<Object, Object> remap)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (KeyValuePair<Delegate, UnityEventCallState> p in persistent)
			{
				KeyValuePair<Object, System.Reflection.MethodInfo> b;
				if (bound.TryGetValue(p.Key, out b)) copy.AddPersistentListener(remap(b.Key), b.Value); else copy.AddPersistentListener(p.Key);
				copy.SetPersistentListenerState(copy.persistent.Count - 1, p.Value);
			}
			return copy;
		}
		protected void Fire(params object[] args)
		{
			List<Delegate> calls = persistent.Where(p => p.Value != UnityEventCallState.Off).Select(p => p.Key).Concat(runtime).ToList();
			foreach (Delegate d in calls)
			{
				try { d.DynamicInvoke(d.Method.GetParameters().Length == 0 ? null : args); }
				catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
		}
	}
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { runtime.Add(call); }
		public void Invoke() { Fire(); }
	}
	/// <summary>
	/// Unlike Unity's UnityEvent&lt;T0&gt;, this stub has no AddListener or RemoveListener, so a
	/// one-argument event reaches only listeners added through AddPersistentListener.
	/// </summary>
	public class UnityEvent<T0> : UnityEventBase
	{
		public void Invoke(T0 arg0) { Fire(arg0); }
	}
	public class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { runtime.Add(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2) { Fire(arg0, arg1, arg2); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
	public class BaseEventData { }
	public class PointerEventData : BaseEventData
	{
		public Vector2 position, delta, pressPosition;
		public GameObject pointerPress;
	}
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	/// <summary>The inspector's EventTrigger: the drag of its object (press, move, release) calls what the scene wires to it.</summary>
	public class EventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		public Events.UnityEvent beginDrag = new Events.UnityEvent(), endDrag = new Events.UnityEvent();
		public void OnPointerDown(PointerEventData eventData) { beginDrag.Invoke(); }
		public void OnPointerUp(PointerEventData eventData) { endDrag.Invoke(); }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material((Shader)null)); } set { mat = value; } }
	}
	public class MaskableGraphic : Graphic { }
	public class Image : MaskableGraphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
	public class RawImage : MaskableGraphic { public Texture texture; }
	public class Text : MaskableGraphic
	{
		public string text = "";
		public TextAnchor alignment;
		public int fontSize = 14;
		// text is not laid out by a renderer: an average glyph is half the font size wide, a line 1.2 times high
		public float preferredWidth { get { return (text ?? "").Split('\n').Max(l => l.Length) * fontSize * 0.5f; } }
		public float preferredHeight
		{
			get
			{
				float width = ((RectTransform)transform).rect.width;
				// Unlike Unity, which measures glyphs from the font, this stub wraps each line by
				// the rect width. For example, a 40-character line at fontSize 14 in a 100-wide
				// rect needs ceil(280 / 100) = 3 lines, so the height is 3 × 14 × 1.2 = 50.4. An
				// empty line still counts as one.
				int lines = (text ?? "").Split('\n').Sum(l => Math.Max(1, (int)Math.Ceiling(l.Length * fontSize * 0.5f / Math.Max(width, 1))));
				return lines * fontSize * 1.2f;
			}
		}
	}

	public struct ColorBlock { public Color pressedColor; }
	public class Selectable : UIBehaviour
	{
		public ColorBlock colors = new ColorBlock { pressedColor = Color.white };
		public bool interactable = true;
	}
	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool on;
		public bool isOn { get { return on; } set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
	}
	public class Slider : Selectable, IPointerDownHandler, IDragHandler
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue = 0, maxValue = 1;
		float current;
		public float value { get { return current; } set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == current) return; current = v; onValueChanged.Invoke(v); } }
		// a press or drag sets the value where the pointer is along the slider's width
		public void OnPointerDown(PointerEventData e) { OnDrag(e); }
		public void OnDrag(PointerEventData e)
		{
			Rect r = ((RectTransform)transform).rect;
			// Unity's Slider follows its direction setting and ignores input while it is not
			// interactable. This stub has no direction, always maps left to right along x, and
			// does not check interactable.
			value = minValue + (maxValue - minValue) * Mathf.Clamp01((e.position.x - transform.position.x - r.x) / r.width);
		}
	}
	public class InputField : Selectable
	{
		public class OnChangeEvent : UnityEvent<string> { }
		public class SubmitEvent : UnityEvent<string> { }
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		public int characterLimit;
		string value = "";
		public string text
		{
			get { return value; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (v == this.value) return;
				this.value = v;
				onValueChanged.Invoke(v);
			}
		}
	}
	public class ScrollRect : UIBehaviour, EventSystems.IDragHandler
	{
		public float decelerationRate = 0.135f; public RectTransform content; public bool horizontal = true, vertical = true;
		// a drag moves the content with the finger (no inertia)
		public void OnDrag(EventSystems.PointerEventData e) { if (content != null) content.anchoredPosition += new Vector2(horizontal ? e.delta.x : 0, vertical ? e.delta.y : 0); }
	}
}
