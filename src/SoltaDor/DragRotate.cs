using UnityEngine;
using UnityEngine.EventSystems;

namespace SoltaDor
{
    /// <summary>
    /// On a window's drag area: dragging sideways turns the shown model about its up axis.
    /// </summary>
    public class DragRotate : MonoBehaviour, IDragHandler
    {
        public GameObject model;
        // Degrees per dragged pixel.
        public float speed = 0.5f;

        public void OnDrag(PointerEventData eventData)
        {
            if (!enabled || model == null)
            {
                return;
            }
            model.transform.Rotate(0f, -eventData.delta.x * speed, 0f);
        }
    }
}
