// Stand-in for Canvas, CanvasGroup and UnityEngine.UI.Mask: hold their settings; nothing is drawn or clipped.
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        [field: SerializeField] public Camera worldCamera { get; set; }
    }

    /// <summary>alpha and interactable of a UI subtree; a Selectable below a group with
    /// interactable false is not interactable.</summary>
    public class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = Mathf.Clamp01(value); }
        }

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        /// <summary>Masks while active with a Graphic beside it.</summary>
        public virtual bool MaskEnabled()
        {
            return IsActive() && GetComponent<Graphic>() != null;
        }
    }
}
