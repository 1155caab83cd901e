// Stand-in for UnityEngine.EventSystems: event data, handler interfaces, ExecuteEvents and the EventSystem. Nothing is drawn, so raycasts hit nothing; a host delivers pointer events through ExecuteEvents, which logs a handler's exception and goes on, as Unity's does.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }

        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class BaseEventData
    {
        protected EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 delta { get; set; }
        public InputButton button { get; set; } = InputButton.Left;
        public bool eligibleForClick { get; set; }
        public bool dragging { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    /// <summary>Sends an event to the handlers of one object (or of the first object up its
    /// hierarchy that has one), each in its own try: an exception is logged and the rest go on.</summary>
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerDownHandler> pointerDownHandler = (h, e) => h.OnPointerDown((PointerEventData)e);
        public static readonly EventFunction<IPointerUpHandler> pointerUpHandler = (h, e) => h.OnPointerUp((PointerEventData)e);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);
        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag((PointerEventData)e);
        public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag((PointerEventData)e);
        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag((PointerEventData)e);

        /// <summary>Calls functor on each active and enabled T of target; true when any was called.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            List<T> handlers = Handlers<T>(target);
            foreach (T handler in handlers)
            {
                try
                {
                    functor(handler, eventData);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            return handlers.Count > 0;
        }

        /// <summary>The object handling the event: root or the first of its parents with a T.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (Transform t = root != null ? root.transform : null; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Count > 0)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>Executes on the handling object up root's hierarchy and returns it, or null.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            GameObject handler = GetEventHandler<T>(root);
            if (handler != null)
                Execute(handler, eventData, callbackFunction);
            return handler;
        }

        private static List<T> Handlers<T>(GameObject go) where T : IEventSystemHandler
        {
            List<T> list = new List<T>();
            if (go == null || !go.activeInHierarchy)
                return list;
            foreach (Component c in go.GetComponents<Component>())
            {
                Behaviour b = c as Behaviour;
                if (c is T && (b == null || b.isActiveAndEnabled))
                    list.Add((T)(object)c);
            }
            return list;
        }
    }

    /// <summary>The enabled event systems; current is the first one enabled.</summary>
    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> s_systems = new List<EventSystem>();
        public static EventSystem current
        {
            get { return s_systems.Count > 0 ? s_systems[0] : null; }
        }

        protected override void OnEnable()
        {
            if (!s_systems.Contains(this))
                s_systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_systems.Remove(this);
        }

        /// <summary>Nothing is drawn, so no pointer is ever over a UI object.</summary>
        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }

        /// <summary>Nothing is drawn, so the list stays empty.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
        }
    }
}
