// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the controls
// and events that the scripts call, behaving as Unity's do.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        /// <summary>A copy with the same listeners, for Instantiate.</summary>
        public UnityEventBase Clone() { return (UnityEventBase)MemberwiseClone(); }
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls = new List<UnityAction>(calls) { call }; }
        public void Invoke() { foreach (UnityAction call in calls) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls = new List<UnityAction<T0>>(calls) { call }; }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum EventTriggerType { PointerDown, PointerUp }

    public class UIBehaviour : MonoBehaviour { }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == id) e.callback.Invoke(eventData);
        }

        public virtual void OnPointerDown(BaseEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public virtual void OnPointerUp(BaseEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        /// <summary>A tap: Unity's button does nothing while it is not interactable.</summary>
        public void Press()
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
        public bool isFocused { get; private set; }
        /// <summary>
        /// Focus comes at once here, while Unity's input field takes focus on its next update.
        /// </summary>
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { isFocused = false; }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        float current;

        public float value
        {
            get { return current; }
            // Nothing clamps the value here, unlike Unity's slider, which keeps it between its
            // minimum and maximum.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }

    public class Dropdown : Selectable
    {
        public class DropdownEvent : UnityEvent<int> { }

        public DropdownEvent onValueChanged = new DropdownEvent();
        int current;

        public int value
        {
            get { return current; }
            // Nothing clamps the value to the option count here, unlike Unity's dropdown.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>Keeps the bools that the scripts set; there are no animations to play.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Any name is stored and read back here, unlike Unity, which warns about and ignores a
        /// parameter the controller does not define.
        /// </summary>
        public void SetBool(string name, bool value) { bools = new Dictionary<string, bool>(bools); bools[name] = value; }
        public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
        public IEnumerable<KeyValuePair<string, bool>> Bools { get { return bools; } }
    }

    public class Collider : Component { }

    public struct RaycastHit { }
}
