// Stand-in for UnityEngine.EventSystems: event data, handler interfaces and the EventSystem. Nothing is drawn, so raycasts hit nothing; a host delivers pointer events by calling the handler interfaces directly.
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
