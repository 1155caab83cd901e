/*
 * Shows an item tip from a list of six strings passed to OnPanelShow: title, info, middle label
 * name, middle value, quality and icon. An empty or "0" middle value picks a mini layout with only
 * title and info. Any other value picks the full layout with icon and middle row. Data of any
 * other shape leaves the panel as it was.
 */
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    public class ItemTipCtrl : BaseCtrl
    {
        private ItemTipPanel m_panel;

        public override void Init()
        {
            base.Init();

            m_panel = Panel as ItemTipPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            var arr = data as List<string>;
            if (arr == null) return;
            if(arr.Count == 6)
            {
                UpdateInfo(arr[0], arr[1], arr[2], arr[3], arr[4], arr[5]);
            }
        }

        /// <summary>
        /// quality goes through Convert.ToInt32 to colour the title in both layouts. The middle
        /// labels are written only when their strings are non-empty, so otherwise they keep their
        /// earlier text.
        /// </summary>
        void UpdateInfo(string toptext, string infotext, string midName,string mindVal, string quality,string icon)
        {
            var flag = string.IsNullOrEmpty(mindVal) || mindVal=="0";
            if(flag)
            {
                SetPanel(true);
                m_panel.m_miniTop.text = toptext;
                m_panel.m_miniTop.color = QualityConst.GetColor(Convert.ToInt32(quality));
                m_panel.m_showInfo.text = infotext;
            }
            else
            {
                SetPanel(false);
                m_panel.m_topText.text = toptext;
                m_panel.m_topText.color = QualityConst.GetColor(Convert.ToInt32(quality));
                m_panel.m_info.text = infotext;
                m_panel.layMid.SetActive(true);
                ImageLoader.LoadSprite(icon, m_panel.m_icon);
                if(midName != string.Empty)
                {
                    m_panel.labMidName.text = midName;
                }
                if(mindVal != string.Empty)
                {
                    m_panel.labMidVal.text = mindVal;
                }
                m_panel.FreshPl();
            }

        }
        /// <summary>
        /// The mini panel and the full tip background are shown one at a time: true shows the mini
        /// panel and hides the background.
        /// </summary>
        void SetPanel(bool ison)
        {
            m_panel.m_tipbg.SetActive(!ison);
            m_panel.m_miniPanel.SetActive(ison);
        }

        /// <summary>
        /// Disabling and re-enabling the layout group makes it arrange its children again.
        /// </summary>
        public void FreshPanel()
        {
            var li = m_panel.m_tipbg.GetComponent<VerticalLayoutGroup>();
            li.enabled = false;
            li.enabled = true;
        }
    }
}
