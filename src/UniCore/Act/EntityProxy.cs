using UnityEngine;

namespace UniCore.Act
{
    /// <summary>
    /// Sits on an entity's model and points back to the entity, so act events working on a
    /// GameObject reach it.
    /// </summary>
    public class EntityProxy : MonoBehaviour
    {
        public SoltaDor.BaseEntity Owner;
    }
}
