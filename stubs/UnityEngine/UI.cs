// Stand-in for the engine's UI: events (UnityEngine.Events), the UI widgets (UnityEngine.UI)
// and pointer events (UnityEngine.EventSystems). Nothing is drawn: the host prints the widgets'
// state and plays taps, clicks and drags into them.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 delta;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

    public enum EventTriggerType { PointerEnter = 0, PointerExit = 1, PointerDown = 2, PointerUp = 3, PointerClick = 4, Drag = 5 }

    /// <summary>
    /// Unity's EventTrigger also handles pointer enter and exit. Here only click, down, up and drag
    /// reach Execute, so PointerEnter and PointerExit entries never run.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == id && e.callback != null) e.callback.Invoke(data);
        }
        public void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
    }

    public static class ExecuteEvents
    {
        /// <summary>Hands a pointer event to every enabled handler on the object, as the event
        /// system does for the object under the pointer.</summary>
        public static bool Execute<T>(GameObject target, PointerEventData data, Action<T, PointerEventData> functor) where T : IEventSystemHandler
        {
            bool handled = false;
            if (!target || !target.activeInHierarchy) return false;
            foreach (T handler in target.GetComponents<T>())
            {
                if (handler is Behaviour b && !b.enabled) continue;
                functor(handler, data);
                handled = true;
            }
            return handled;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public float fillAmount = 1f;
        public Type type;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
        public Font font = new Font { name = "Arial" };
        public FontStyle fontStyle;
        public TextAnchor alignment;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    /// <summary>
    /// Unlike Unity's Button, this one implements no IPointerClickHandler, so ExecuteEvents never
    /// reaches it and onClick runs only when something calls Invoke.
    /// </summary>
    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class ToggleGroup : Behaviour { }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        public ToggleGroup group;
        bool isOnField = true;
        public bool isOn
        {
            get => isOnField;
            set
            {
                if (isOnField == value) return;
                // In a group, turning one toggle on turns the others off.
                if (value && group != null)
                {
                    // Unity's ToggleGroup keeps a list of the toggles registered with it. This
                    // stub looks only among the group object's children, so a toggle elsewhere
                    // with the same group is not turned off.
                    foreach (Toggle other in group.GetComponentsInChildren<Toggle>())
                        if (other != this && other.group == group && other.isOn) other.isOn = false;
                }
                isOnField = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0f;
        public float maxValue = 1f;
        float valueField;
        public float value
        {
            get => valueField;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == valueField) return;
                valueField = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        public float size = 0.2f;
        float valueField;
        public float value
        {
            get => valueField;
            set
            {
                float v = Mathf.Clamp01(value);
                if (v == valueField) return;
                valueField = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        /// <summary>
        /// A plain field: setting it raises no onValueChanged here, unlike Unity's InputField.text,
        /// which does.
        /// </summary>
        public string text = "";
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public TextAnchor childAlignment;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The game has one scene, which the host lays out.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.Networking
{
    /// <summary>Imported by the game; its requests go through WWW and HttpUtil instead.</summary>
    public static class UnityWebRequest { }
}
