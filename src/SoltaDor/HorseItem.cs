using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// The label of one horse in the stable (name and red point). A click opens HorseInfoPanel for
    /// the horse, which also covers locked horses and the preview of the next one.
    /// </summary>
    public class HorseItem : MonoBehaviour, IPointerClickHandler
    {
        public Text m_name;
        public GameObject m_redPoint;

        private msg.DHorse m_horse;

        public void Init(msg.DHorse horse)
        {
            m_horse = horse;
            Update();
        }

        /// <summary>
        /// Refreshes the label from the model; HorseCtrl calls it before showing the items again.
        /// </summary>
        public void Update()
        {
            if (m_horse == null)
            {
                return;
            }
            if (m_name != null)
            {
                ConfHorse conf = ConfHorse.Get(m_horse.horseSn);
                m_name.text = conf != null ? conf.name : string.Empty;
            }
            if (m_redPoint != null)
            {
                m_redPoint.SetActive(HorseModel.Instance.IsHorseRed(m_horse.horseSn));
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnItemClick();
        }

        public void OnItemClick()
        {
            if (m_horse == null)
            {
                return;
            }
            Singleton<PanelManager>.Instance.Open<HorseInfoPanel>(m_horse);
        }
    }
}
