/*
 * A barrier widget that switches an Animator between its "open" and "close" states and remembers
 * its starting state so it can be restored later.
 */
using UnityEngine;

namespace SoltaDor
{
    public class BarrierWidget : BaseWidget
    {
        public bool isOpen = true;
        private Animator m_animator;
        private bool m_isOpenOrigin;

        public BarrierWidget()
        {
            widgetType = WidgetType.Barrier;
        }

        private void Awake()
        {
            m_animator = GetComponent<Animator>();
            SetOpen(isOpen);
            // Recorded after SetOpen has applied the Inspector value, so ResetToOrigin restores
            // the state the barrier started with.
            m_isOpenOrigin = isOpen;
        }

        public void SetOpen(bool open)
        {
            isOpen = open;
            if (m_animator)
            {
                m_animator.Play(!isOpen ? "close" : "open");
            }
        }

        public void ResetToOrigin()
        {
            if (isOpen != m_isOpenOrigin)
            {
                isOpen = m_isOpenOrigin;
                SetOpen(isOpen);
            }
        }
    }
}
