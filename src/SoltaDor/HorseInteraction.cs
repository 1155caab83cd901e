using UnityEngine;
using UnityEngine.EventSystems;

namespace SoltaDor
{
    /// <summary>
    /// Put on each horse model of the stable. Holds the horse and its slot index, owns the horse's
    /// HorseItem, and reports a click on the model through OnClickHorse.
    /// </summary>
    public class HorseInteraction : MonoBehaviour, IPointerClickHandler
    {
        public int m_index;
        public msg.DHorse m_horse;
        public HorseItem m_horseItem;

        /// <summary>
        /// infoObject is the model's "t_info" anchor; the item hangs below it, or below the model
        /// when the model has no such anchor.
        /// </summary>
        public void Init(int index, msg.DHorse horse, GameObject infoObject)
        {
            m_index = index;
            m_horse = horse;
            if (m_horseItem == null)
            {
                GameObject go = new GameObject("HorseItem");
                go.transform.SetParent(infoObject != null ? infoObject.transform : transform, false);
                m_horseItem = go.AddComponent<HorseItem>();
            }
            m_horseItem.Init(horse);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Messenger<int>.Broadcast((uint)MessengerEventDef.OnClickHorse, m_index);
        }

        private void OnDestroy()
        {
            if (m_horseItem != null)
            {
                Destroy(m_horseItem.gameObject);
            }
        }
    }
}
