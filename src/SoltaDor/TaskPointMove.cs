/*
 * Opens GameTaskPanel through the PanelManager singleton with null data when clicked, and can
 * close it again; Start records the local x position.
 */
using UnityEngine;
using SoltaDor;

namespace SoltaDor
{
    public class TaskPointMove : MonoBehaviour {

        float m_x;
        float m_speed = 0.5f;
        void Start()
        {
            m_x = GetComponent<RectTransform>().localPosition.x;
        }

        public void Onclick()
        {
            Singleton<PanelManager>.Instance.Open<GameTaskPanel>(null);
        }

        void ClosePanel()
        {
            Singleton<PanelManager>.Instance.Close<GameTaskPanel>();
        }
    }

}
