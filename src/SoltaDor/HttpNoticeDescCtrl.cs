/*
 * Notice list popup. The panel wires its close button and sits above windows. On each show, the
 * controller reads the model's HttpNotices and toggles the has-info and no-info views. It pops the
 * background in with a scale tween from zero to one over 0.2 seconds, then fills the list with the
 * notices for the current locale. With no notices the list is cleared. If the locale yields no
 * notices, the list keeps its earlier rows.
 */
using DG.Tweening;
using System.Collections.Generic;
using UniCore;
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("NoticeDesc")]
    [PanelCtrlType(typeof(NoticeDescCtrl))]
    public class NoticeDescPanel : BasePanel
    {
        public Button m_closeBtn;
        public UIList m_infoItem;
        public ScrollRect m_rect;
        public GameObject m_hasInfo;
        public GameObject m_noInfo;
        public Transform m_bg;
        [PanelTextAttr(215)]
        public Text m_tip;
        [PanelTextAttr(89)]
        public Text m_title;

        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.AboveWindow;
            var ctrl = m_ctrl as NoticeDescCtrl;
            if (m_closeBtn != null)
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
        }

    }

    public class NoticeDescCtrl : BaseCtrl
    {
        NoticeDescPanel m_panel;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as NoticeDescPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Exactly one of the two views is active, decided by the same null check used below.
            m_panel.m_noInfo.SetActive(ScrollBarModel.Instance.HttpNotices == null);
            m_panel.m_hasInfo.SetActive(ScrollBarModel.Instance.HttpNotices != null);

            // Reset to zero first so every show replays the pop-in from nothing.
            m_panel.m_bg.localScale = Vector3.zero;
            m_panel.m_bg.DOScale(1f, 0.2f);
            var item = Localization.GetLocale();
            var item2 = new List<HttpNoticeItem>();
            if (ScrollBarModel.Instance.HttpNotices == null)
            {
                m_panel.m_infoItem.Clear();
                return;
            }
            // A locale the notices lack leaves item2 empty.
            switch (item)
            {
                case UniCore.Locale.zhCN:
                    item2 = Turn(ScrollBarModel.Instance.HttpNotices.zhCN);
                    break;
                case UniCore.Locale.zhTW:
                    item2 = Turn(ScrollBarModel.Instance.HttpNotices.zhTW);
                    break;
                case UniCore.Locale.enUS:
                    item2 = Turn(ScrollBarModel.Instance.HttpNotices.enUS);
                    break;
            }
            if (item2.Count > 0)
            {
                m_panel.m_infoItem.UpdateData(item2);
            }
        }

        /// <summary>
        /// Copies the array into a new list in the same order; a null array throws at Length.
        /// </summary>
        private List<HttpNoticeItem> Turn(HttpNoticeItem[] item)
        {
            var outcome = new List<HttpNoticeItem>();
            for (int i = 0; i < item.Length; i++)
            {
                outcome.Add(item[i]);
            }

            return outcome;
        }

        /// <summary>
        /// Deactivating and then reactivating the has-info view runs its children's disable and
        /// enable handlers.
        /// </summary>
        private void Fresh()
        {
            m_panel.m_hasInfo.SetActive(false);
            m_panel.m_hasInfo.SetActive(true);
        }

    }
}
