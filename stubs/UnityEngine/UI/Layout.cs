// Stand-in for UnityEngine.UI's layout components: layout groups hold their settings and do not arrange children (nothing is drawn); ContentSizeFitter sizes its rect to the object's preferred size (from Text's estimate).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>A component that reports the size it wants (Text does).</summary>
    public interface ILayoutElement
    {
        /// <summary>
        /// Unlike Unity's ILayoutElement, this one has no flexible sizes, no layoutPriority and no
        /// CalculateLayoutInput calls, so elements are read as they stand.
        /// </summary>
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value; }
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] private int m_ConstraintCount = 2;

        public int constraintCount
        {
            get { return m_ConstraintCount; }
            set { m_ConstraintCount = Mathf.Max(1, value); }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        [SerializeField] private FitMode m_HorizontalFit = FitMode.Unconstrained;
        [SerializeField] private FitMode m_VerticalFit = FitMode.Unconstrained;

        public FitMode horizontalFit
        {
            get { return m_HorizontalFit; }
            set { m_HorizontalFit = value; }
        }

        public FitMode verticalFit
        {
            get { return m_VerticalFit; }
            set { m_VerticalFit = value; }
        }

        public virtual void SetLayoutHorizontal()
        {
            Fit(0, m_HorizontalFit);
        }

        public virtual void SetLayoutVertical()
        {
            Fit(1, m_VerticalFit);
        }

        /// <summary>Layout is redone every frame, as before drawing.</summary>
        protected virtual void LateUpdate()
        {
            SetLayoutHorizontal();
            SetLayoutVertical();
        }

        private void Fit(int axis, FitMode mode)
        {
            if (mode == FitMode.Unconstrained)
                return;
            RectTransform rt = GetComponent<RectTransform>();
            if (rt == null)
                return;
            float size = mode == FitMode.MinSize ? LayoutUtility.GetMinSize(rt, axis) : LayoutUtility.GetPreferredSize(rt, axis);
            Vector2 sd = rt.sizeDelta;
            if (axis == 0)
                sd.x = size;
            else
                sd.y = size;
            rt.sizeDelta = sd;
        }
    }

    /// <summary>Sizes an object wants: the largest over its enabled ILayoutElement components (0 if none).</summary>
    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis)
        {
            float size = 0;
            // Takes the largest value over every enabled element, whereas Unity reads only the
            // elements with the highest layoutPriority and skips negative values; with two Text
            // components of widths 40 and 90, this gives 90.
            foreach (ILayoutElement e in Elements(rect))
                size = Mathf.Max(size, axis == 0 ? e.minWidth : e.minHeight);
            return size;
        }

        public static float GetPreferredSize(RectTransform rect, int axis)
        {
            float size = 0;
            foreach (ILayoutElement e in Elements(rect))
                size = Mathf.Max(size, axis == 0 ? Mathf.Max(e.minWidth, e.preferredWidth) : Mathf.Max(e.minHeight, e.preferredHeight));
            return size;
        }

        private static System.Collections.Generic.IEnumerable<ILayoutElement> Elements(RectTransform rect)
        {
            foreach (Component c in rect.GetComponents<Component>())
            {
                ILayoutElement e = c as ILayoutElement;
                Behaviour b = c as Behaviour;
                if (e != null && (b == null || b.isActiveAndEnabled))
                    yield return e;
            }
        }
    }
}

namespace UnityEngine
{
    /// <summary>Four edge offsets (padding).</summary>
    [System.Serializable]
    public class RectOffset
    {
        [field: SerializeField] public int left { get; set; }
        [field: SerializeField] public int right { get; set; }
        [field: SerializeField] public int top { get; set; }
        [field: SerializeField] public int bottom { get; set; }
    }
}
