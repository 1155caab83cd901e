using UnityEngine;
using UnityEngine.EventSystems;

namespace UniCore
{
    /// <summary>
    /// On-screen move pad. A press starts a move at the touch point; while held, OnMove gets the
    /// drag direction every frame (x right, z up, length up to 1 at m_radius pixels); the release
    /// ends it.
    /// </summary>
    public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public delegate void MoveStartHandler();
        public delegate void MoveHandler(float x, float z);
        public delegate void MoveEndHandler();

        public event MoveStartHandler OnMoveStart;
        public event MoveHandler OnMove;
        public event MoveEndHandler OnMoveEnd;

        public float m_radius = 100f;
        // The knob, moved with the finger; optional.
        public RectTransform m_thumb;

        private bool m_isDown;
        private Vector2 m_startPos;
        private Vector2 m_dir;

        public void OnPointerDown(PointerEventData eventData)
        {
            m_isDown = true;
            m_startPos = eventData.position;
            m_dir = Vector2.zero;
            if (OnMoveStart != null)
            {
                OnMoveStart();
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!m_isDown)
            {
                return;
            }
            // 50 px right of the start with radius 100 gives (0.5, 0); 300 px gives (1, 0).
            m_dir = (eventData.position - m_startPos) / m_radius;
            if (m_dir.magnitude > 1f)
            {
                m_dir = m_dir.normalized;
            }
            if (m_thumb != null)
            {
                m_thumb.anchoredPosition = m_dir * m_radius;
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            EndMove();
        }

        private void Update()
        {
            if (m_isDown && m_dir != Vector2.zero && OnMove != null)
            {
                OnMove(m_dir.x, m_dir.y);
            }
        }

        private void OnDisable()
        {
            // A pad hidden while held ends the move, so the player does not keep walking.
            EndMove();
        }

        protected void EndMove()
        {
            if (!m_isDown)
            {
                return;
            }
            m_isDown = false;
            m_dir = Vector2.zero;
            if (m_thumb != null)
            {
                m_thumb.anchoredPosition = Vector2.zero;
            }
            if (OnMoveEnd != null)
            {
                OnMoveEnd();
            }
        }
    }
}
