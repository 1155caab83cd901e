using System;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// The aiming pad of the battle skill buttons. A button's press starts it at the button
    /// (TouchStart); while the finger stays down it follows the finger's drag from there and aims
    /// SkillAreaEffect by it; lifting the finger (or TouchEnd) releases the skill, Cancel drops it.
    /// Either way the button's callback runs once, with isCancel, before the aim is cleared.
    /// </summary>
    public class SkillJoystick : MonoBehaviour
    {
        public delegate void MoveStartHandler();
        public delegate void MoveHandler(float x, float z);
        public delegate void MoveEndHandler();

        public event MoveStartHandler OnMoveStart;
        public event MoveHandler OnMove;
        public event MoveEndHandler OnMoveEnd;

        // Drag length, in pixels, that aims at the full range.
        public float m_radius = 100f;
        // Drag, as a share of m_radius, below which the press still counts as a tap.
        public float m_deadZone = 0.2f;

        private static SkillJoystick s_instance;

        private Action<bool> m_onUseSkill;
        private Vector2 m_startPos;
        private bool m_isTouching;
        private bool m_isDragging;
        // The finger that pressed the button: -1 until it is seen.
        private int m_fingerId = -1;

        public static SkillJoystick Get()
        {
            if (s_instance == null)
            {
                var go = new GameObject("SkillJoystick");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<SkillJoystick>();
            }
            return s_instance;
        }

        public long TargetId
        {
            get { return SkillAreaEffect.Instance.TargetId; }
        }

        public Vector3 SelectPosition
        {
            get { return SkillAreaEffect.Instance.SelectPosition; }
        }

        /// <summary>
        /// Starts aiming skill from the button at buttonPos (screen position). A press while
        /// another is held drops the older one first.
        /// </summary>
        public void TouchStart(Action<bool> onUseSkill, Vector3 buttonPos, UnitSkill skill)
        {
            if (m_isTouching)
            {
                Cancel();
            }
            m_onUseSkill = onUseSkill;
            m_startPos = new Vector2(buttonPos.x, buttonPos.y);
            m_isTouching = true;
            m_isDragging = false;
            m_fingerId = -1;
            SkillAreaEffect.Instance.Skill = skill;
        }

        /// <summary>
        /// Releases the skill at the current aim.
        /// </summary>
        public void TouchEnd()
        {
            Finish(false);
        }

        /// <summary>
        /// Drops the press without using the skill.
        /// </summary>
        public void Cancel()
        {
            Finish(true);
        }

        private void Update()
        {
            if (!m_isTouching)
            {
                return;
            }
            Touch touch;
            if (!FindTouch(out touch))
            {
                // The finger was seen and is gone: it was lifted.
                if (m_fingerId >= 0)
                {
                    TouchEnd();
                }
                return;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                TouchEnd();
                return;
            }

            Vector2 dir = (touch.position - m_startPos) / m_radius;
            if (dir.magnitude > 1f)
            {
                dir = dir.normalized;
            }
            if (!m_isDragging)
            {
                if (dir.magnitude < m_deadZone)
                {
                    return;
                }
                m_isDragging = true;
                if (OnMoveStart != null)
                {
                    OnMoveStart();
                }
            }
            SkillAreaEffect.Instance.Drag(dir.x, dir.y);
            if (OnMove != null)
            {
                OnMove(dir.x, dir.y);
            }
        }

        /// <summary>
        /// The pressing finger: the first touch seen after TouchStart, then that one by its id.
        /// </summary>
        private bool FindTouch(out Touch touch)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);
                if (m_fingerId < 0 || touch.fingerId == m_fingerId)
                {
                    m_fingerId = touch.fingerId;
                    return true;
                }
            }
            touch = default(Touch);
            return false;
        }

        private void Finish(bool isCancel)
        {
            if (!m_isTouching)
            {
                return;
            }
            m_isTouching = false;
            var onUseSkill = m_onUseSkill;
            m_onUseSkill = null;
            // The callback reads the aim, so it runs before the aim is cleared.
            if (onUseSkill != null)
            {
                onUseSkill(isCancel);
            }
            SkillAreaEffect.Instance.Skill = null;
            if (m_isDragging)
            {
                m_isDragging = false;
                if (OnMoveEnd != null)
                {
                    OnMoveEnd();
                }
            }
        }
    }
}
