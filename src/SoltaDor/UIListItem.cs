using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// One row of a UIList. The list calls Init(param) and RegisterEvent once when it makes the
    /// row, then UpdateData with the row's element each time the list is filled.
    /// </summary>
    public class UIListItem : MonoBehaviour
    {
        /// <summary>
        /// The row's position in the list's data, from 0.
        /// </summary>
        public int idx;

        public virtual void Awake()
        {
        }

        public virtual void Init(object data)
        {
        }

        public virtual void RegisterEvent()
        {
        }

        public virtual void UpdateData(object data)
        {
        }
    }
}
