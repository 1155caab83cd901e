using UnityEngine;

namespace SoltaDor
{
    public class CommonDescCtrl : BaseCtrl
    {
        private CommonDescPanel m_panel;

        public override void Init()
        {
            base.Init();
            m_panel = Panel as CommonDescPanel;
        }

        /// <summary>
        /// A message sn gives the description from the message table; else title and desc are
        /// shown as given. maxWidth, when set, is the width of the description.
        /// </summary>
        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            CommonDescData desc = data as CommonDescData;
            m_panel.m_title.text = desc.title;
            m_panel.m_desc.text = desc.msgSn > 0 ? SysMsgManager.GetMsg(desc.msgSn) : desc.desc;
            if (desc.maxWidth > 0)
            {
                RectTransform rect = m_panel.m_desc.rectTransform;
                rect.sizeDelta = new Vector2(desc.maxWidth, rect.sizeDelta.y);
            }
        }
    }
}
