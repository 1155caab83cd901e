/*
 * Turns story option data into clickable list items. StoryCtrl builds the text and target sn
 * pairs, and each item shows its text and broadcasts that sn when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class StoryOptionData
    {
        public string strOption;
        public int storySn;
    }

    public class StoryOption : UIListItem
    {
        public Text txtOption;
        public Button btnOption;

        private StoryOptionData m_confSub;

        public override void Awake()
        {
            base.Awake();

            btnOption.onClick.AddListener(OnOptionClick);
        }

        void OnOptionClick()
        {
            // Relies on UpdateData having stored a StoryOptionData before any click.
            Messenger<int>.Broadcast(EMessengerType.OnPlayStoryOption, m_confSub.storySn);
        }

        public override void UpdateData(object data)
        {
            m_confSub = data as StoryOptionData;
            if (m_confSub == null)
            {
                return;
            }

            txtOption.text = m_confSub.strOption;
        }
    }
}
