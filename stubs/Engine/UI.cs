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
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => calls.Add(a);
        public void Invoke(T0 v) { foreach (var c in calls.ToArray()) c(v); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData e); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData e); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData e); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData e); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData e); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData e); }

    public class PointerEventData
    {
        public Vector2 position;
        public GameObject pointerDrag, pointerPress;
        public bool dragging;
    }

    public class UIBehaviour : MonoBehaviour { }

    /// <summary>Delivers the player's pointer to the object it names, as Unity's event system
    /// would after its raycast: press, drag and drop, each to the first handler up the hierarchy.</summary>
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current;
        static PointerEventData press;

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
            press = new PointerEventData { position = pos };
            if (target == null || !Visible(target)) return;
            press.pointerPress = Handler<IPointerDownHandler>(target) ?? Handler<IPointerClickHandler>(target);
            // In this stub a drag falls back to a begin-drag handler when no drag handler is
            // found, unlike Unity's input module, which takes only the nearest drag handler as
            // pointerDrag.
            press.pointerDrag = Handler<IDragHandler>(target) ?? Handler<IBeginDragHandler>(target);
            Execute<IPointerDownHandler>(Handler<IPointerDownHandler>(target), h => h.OnPointerDown(press));
        }

        public static void PointerMove(Vector2 pos)
        {
            if (press == null) return;
            press.position = pos;
            if (press.pointerDrag == null) return;
            // Here dragging begins on the first move, however short, unlike Unity, which begins it
            // only once the pointer passes the event system's drag threshold.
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
            e.position = pos;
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
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1;
        public Material material;
    }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    [Serializable]
    public struct ColorBlock
    {
        public Color normalColor, disabledColor;
        public static ColorBlock defaultColorBlock => new ColorBlock { normalColor = Color.white, disabledColor = new Color(0.78f, 0.78f, 0.78f, 0.5f) };
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public ColorBlock colors = ColorBlock.defaultColorBlock;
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
        public SubmitEvent onEndEdit = new SubmitEvent();
        string value = "";
        public string text { get { return value; } set { this.value = value ?? ""; } }
        /// <summary>The player's typing: the text changes, then the edit ends.</summary>
        public void Type(string s)
        {
            if (!IsInteractable()) return;
            text = s;
            onEndEdit.Invoke(text);
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData { public string text; }
        public class DropdownEvent : UnityEvent<int> { }
        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public void AddOptions(List<OptionData> o) => options.AddRange(o);
    }
}
