using UnityEngine;

namespace SoltaDor
{
    public partial class EntityMaterial
    {
        private partial class MaterialInfo
        {
            /// <summary>The renderer's material whose shader and properties are overridden.</summary>
            public Material m_material;
        }
    }
}
