// Stand-in for UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.UI: widgets hold their
// state and raise their events; the event system delivers pointer events to the object named.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 a);
    public delegate void UnityAction<T0, T1>(T0 a, T1 b);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void RemoveListener(UnityAction a) => calls.Remove(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => calls.Add(a);
        public void RemoveListener(UnityAction<T0> a) => calls.Remove(a);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 v) { foreach (var c in calls.ToArray()) c(v); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData e); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData e); }

    public class BaseEventData { public bool used; public void Use() { used = true; } }
    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public Vector2 position, delta, pressPosition;
        public GameObject pointerDrag, pointerPress, pointerEnter;
        public InputButton button;
        public int clickCount, pointerId;
        public bool dragging;
    }

    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() => isActiveAndEnabled;
    }

    /// <summary>Delivers the player's pointer to the object it names, as Unity's event system
    /// would after its raycast: press, drag and drop, each to the first handler up the hierarchy.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current;
        static PointerEventData press;
        public bool IsPointerOverGameObject() => press != null;

        /// <summary>True when the object is active and every canvas above it is shown.</summary>
        public static bool Visible(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            for (var t = go.transform; t != null; t = t.parent)
            {
                var c = t.GetComponent<Canvas>();
                if (c != null && !c.enabled) return false;
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && !g.blocksRaycasts) return false;
            }
            return true;
        }

        static GameObject Handler<T>(GameObject go) where T : IEventSystemHandler
        {
            for (var t = go != null ? go.transform : null; t != null; t = t.parent)
                if (t.gameObject.GetComponents<T>().Any(h => !(h is Behaviour b) || b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }
        static void Execute<T>(GameObject go, Action<T> call) where T : IEventSystemHandler
        {
            if (go == null) return;
            foreach (var h in go.GetComponents<T>())
                if (!(h is Behaviour b) || b.isActiveAndEnabled)
                {
                    try { call(h); } catch (Exception e) { Engine.Errors.Add(e); Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
                }
        }

        public static void PointerDown(GameObject target, Vector2 pos)
        {
            press = new PointerEventData { position = pos, pressPosition = pos };
            if (target == null || !Visible(target)) return;
            press.pointerPress = Handler<IPointerDownHandler>(target) ?? Handler<IPointerClickHandler>(target);
            press.pointerDrag = Handler<IDragHandler>(target) ?? Handler<IBeginDragHandler>(target);
            Execute<IPointerDownHandler>(Handler<IPointerDownHandler>(target), h => h.OnPointerDown(press));
        }

        public static void PointerMove(Vector2 pos)
        {
            if (press == null) return;
            press.delta = pos - press.position;
            press.position = pos;
            if (press.pointerDrag == null) return;
            if (!press.dragging)
            {
                press.dragging = true;
                Execute<IBeginDragHandler>(press.pointerDrag, h => h.OnBeginDrag(press));
            }
            Execute<IDragHandler>(press.pointerDrag, h => h.OnDrag(press));
        }

        public static void PointerUp(GameObject target, Vector2 pos)
        {
            if (press == null) return;
            var e = press;
            e.delta = pos - e.position;
            e.position = pos;
            Execute<IPointerUpHandler>(e.pointerPress, h => h.OnPointerUp(e));
            if (!e.dragging && e.pointerPress != null && target != null && target.transform.IsChildOf(e.pointerPress.transform))
                Execute<IPointerClickHandler>(e.pointerPress, h => h.OnPointerClick(e));
            if (e.dragging)
            {
                if (target != null && Visible(target)) Execute<IDropHandler>(Handler<IDropHandler>(target), h => h.OnDrop(e));
                Execute<IEndDragHandler>(e.pointerDrag, h => h.OnEndDrag(e));
            }
            press = null;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public void SetAllDirty() { }
        public void CrossFadeAlpha(float a, float d, bool ignore) { color.a = a; }
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
        public bool preserveAspect;
        public Material material;
        public void SetNativeSize() { }
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
        public void SetLayoutDirty() { }
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, highlightedColor, pressedColor, selectedColor, disabledColor;
        public float colorMultiplier, fadeDuration;
        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = Color.white, highlightedColor = new Color(0.96f, 0.96f, 0.96f), pressedColor = new Color(0.78f, 0.78f, 0.78f),
            selectedColor = new Color(0.96f, 0.96f, 0.96f), disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f), colorMultiplier = 1, fadeDuration = 0.1f
        };
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
        public Graphic targetGraphic;
        public Image image => targetGraphic as Image ?? GetComponent<Image>();
        public bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
            {
                var g = t.GetComponent<CanvasGroup>();
                if (g != null && !g.interactable) return false;
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public void OnPointerClick(PointerEventData e) => Press();
        /// <summary>A click: raises onClick when the button is active and interactable.</summary>
        public bool Press()
        {
            if (!isActiveAndEnabled || !IsInteractable()) return false;
            onClick.Invoke();
            return true;
        }
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string> { }
        public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public int characterLimit;
        public Text textComponent;
        string value = "";
        public string text
        {
            get { return value; }
            set { this.value = value ?? ""; if (textComponent != null) textComponent.text = this.value; }
        }
        /// <summary>The player's typing: the text changes, then the edit ends.</summary>
        public void Type(string s)
        {
            if (!IsInteractable()) return;
            if (characterLimit > 0 && s.Length > characterLimit) s = s.Substring(0, characterLimit);
            text = s;
            onValueChanged.Invoke(text);
            onEndEdit.Invoke(text);
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text; public Sprite image;
            public OptionData() { }
            public OptionData(string t) { text = t; }
        }
        public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public Text captionText;
        int v;
        public int value
        {
            get { return v; }
            set { if (v != value) { v = value; RefreshShownValue(); onValueChanged.Invoke(value); } }
        }
        public void AddOptions(List<OptionData> o) { options.AddRange(o); RefreshShownValue(); }
        public void AddOptions(List<string> o) => AddOptions(o.Select(s => new OptionData(s)).ToList());
        public void ClearOptions() { options.Clear(); v = 0; }
        public void RefreshShownValue() { if (captionText != null && v < options.Count) captionText.text = options[v].text; }
    }
}
