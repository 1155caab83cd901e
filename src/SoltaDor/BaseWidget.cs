/*
 * Base component for interactive scene widgets. It holds the widget kind, the interaction range
 * and distance, and the visibility and interactivity flags that the barrier and portal widgets
 * inherit.
 */
using UnityEngine;

namespace SoltaDor
{
    public class BaseWidget : MonoBehaviour
    {
        [HideInInspector]    public WidgetType widgetType;
        public float interactiveRange = 5;
        public float interactiveDist = 3;
        protected bool m_visible = true;
        protected bool m_canInteractive = true;

        public bool IsShow
        {
            get { return m_visible; }
        }

        /// <summary>
        /// Hides or shows each direct child while this object and its script stay active. IsShow
        /// then reports the last value passed here.
        /// </summary>
        public void Show(bool visible)
        {
            m_visible = visible;
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(visible);
            }
        }

        public bool CanInteractive
        {
            get { return m_canInteractive; }
            set { m_canInteractive = value; }
        }
    }
}
