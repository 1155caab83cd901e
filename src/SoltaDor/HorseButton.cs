using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    /// <summary>
    /// Battle HUD mount button. A click mounts the player when not riding, and dismounts when
    /// riding; the look follows ChangeRideState, called when the ride state changes.
    /// </summary>
    public class HorseButton : MonoBehaviour
    {
        public Button m_button;
        public GameObject m_mountIcon;
        public GameObject m_dismountIcon;

        private PlayerObject m_player;
        private bool m_isRiding;

        private void Awake()
        {
            if (m_button != null)
            {
                m_button.onClick.AddListener(OnClick);
            }
        }

        public void Init(PlayerObject player)
        {
            m_player = player;
            ChangeRideState(false);
        }

        public void ChangeRideState(bool isRiding)
        {
            m_isRiding = isRiding;
            if (m_mountIcon != null)
            {
                m_mountIcon.SetActive(!isRiding);
            }
            if (m_dismountIcon != null)
            {
                m_dismountIcon.SetActive(isRiding);
            }
        }

        private void OnClick()
        {
            if (m_player == null)
            {
                return;
            }
            if (m_isRiding)
            {
                m_player.Dismount();
            }
            // 上马冷却中
            else if (m_player.GetMountCoolTime() <= 0)
            {
                m_player.Mount();
            }
        }
    }
}
