// Stand-in for UnityEngine.UI.ScrollRect: holds the scroll position (0..1 per axis) and raises onValueChanged; content is not moved, nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        [System.Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);

        /// <summary>The object holding the scrolled rows (bound from the view).</summary>
        public RectTransform content;

        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        /// <summary>(0,1) is the top left; raises onValueChanged only on a change.</summary>
        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                if (value == m_NormalizedPosition)
                    return;
                m_NormalizedPosition = value;
                onValueChanged.Invoke(value);
            }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); }
        }

        public float verticalNormalizedPosition
        {
            get { return m_NormalizedPosition.y; }
            set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); }
        }
    }
}
