/*
 * Shows an item tip panel tied to the ItemTip prefab and to ItemTipCtrl, which does the closing
 * and refreshing. Init and DeInit add and remove the close button listener, and FreshPl asks the
 * controller to refresh after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace SoltaDor
{
    [PrefabName("ItemTip")]
    [PanelCtrlType(typeof(ItemTipCtrl))]
    public class ItemTipPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text m_topText;
        public Text m_info;

        public GameObject layMid;
        public GameObject m_tipbg;

        public GameObject m_miniPanel;
        public Text labMidName;
        public Text labMidVal;
        public Text m_miniTop;
        public Image m_icon;
        public GameObject m_tipPanel;
        public GameObject m_minisPanel;

        public Text m_showInfo;
        public Text m_needlv;

        protected override void OnInit()
        {
            base.OnInit();
            // The Fixed layer is set during init, before the panel is used.
            Layer = PanelLayer.Fixed;

            ItemTipCtrl oo = m_ctrl as ItemTipCtrl;

            if (m_closeBtn != null)
            {
                m_closeBtn.onClick.AddListener(oo.ClosePanel);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();

            ItemTipCtrl oo = m_ctrl as ItemTipCtrl;

            if (m_closeBtn != null)
            {
                // Removes the same delegate added in OnInit, so the button keeps no listener after
                // teardown.
                m_closeBtn.onClick.RemoveListener(oo.ClosePanel);
            }

        }

        public override void OnSetText()
        {
            SysMsgManager.SetText(m_needlv, 10544);
        }

        public void FreshPl()
        {
            // Invoke finds Frensl by its string name, so renaming that method silently stops the
            // refresh; it runs 0.1 seconds later.
            Invoke("Frensl", 0.1f);
        }

        void Frensl()
        {
            ItemTipCtrl oo = m_ctrl as ItemTipCtrl;
            oo.FreshPanel();
        }
    }

}
