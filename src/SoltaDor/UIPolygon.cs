/*
 * An invisible Image that draws no mesh and accepts raycasts only inside its PolygonCollider2D,
 * giving UI hit areas of arbitrary shape.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SoltaDor
{
    [RequireComponent(typeof(PolygonCollider2D))]
    public class UIPolygon : Image
    {
        protected UIPolygon()
        {
            useLegacyMeshGeneration = true;
        }

        private PolygonCollider2D _polygon;

        /// <summary>
        /// The collider is looked up on first use and then cached.
        /// </summary>
        private PolygonCollider2D polygon
        {
            get
            {
                if (_polygon == null)
                    _polygon = GetComponent<PolygonCollider2D>();
                return _polygon;
            }
        }

        /// <summary>
        /// Clearing the vertex helper leaves the graphic empty while it still takes part in
        /// raycasting.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }

        public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            // Converts the screen point through the event camera and tests it against the
            // collider's shape.
            return polygon.OverlapPoint(eventCamera.ScreenToWorldPoint(screenPoint));
        }
    }
}
