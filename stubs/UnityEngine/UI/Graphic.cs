// Stand-in for UnityEngine.UI's Graphic, MaskableGraphic and VertexHelper: hold colour and state; nothing is drawn, so no mesh is ever built.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        private static Material s_DefaultMaterial;

        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] protected Material m_Material;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        /// <summary>The material set, else the shared default UI material.</summary>
        public virtual Material material
        {
            get
            {
                if (m_Material != null)
                    return m_Material;
                if (s_DefaultMaterial == null)
                    s_DefaultMaterial = new Material { name = "Default UI Material" };
                return s_DefaultMaterial;
            }
            set { m_Material = value; }
        }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        protected bool useLegacyMeshGeneration { get; set; }

        /// <summary>Would fill the mesh; never called, since nothing is drawn.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    /// <summary>The mesh a graphic would fill; holds nothing, since nothing is drawn.</summary>
    public class VertexHelper
    {
        public void Clear()
        {
        }
    }
}
