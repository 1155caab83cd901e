/*
 * View for the challenge result panel: it holds the star row, reward slots, titles and buttons
 * that ChallOverCtrl fills, and sets the panel to the layer above windows. It routes the close
 * button to the controller's confirm step and the rechallenge button to its replay request.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("ChallOver")]
    [PanelCtrlType(typeof(ChallOverCtrl))]
    public class ChallOverPanel : BasePanel
    {
        public RectTransform m_bg;
        public Button m_closeBtn;//关闭按钮
        public Button m_reChall;//重新挑战按钮
        public GameObject m_ReChallObj;//重新挑战按钮
        public Transform m_stars;//星星的数量们
        public GameObject m_allitem;           //物品显示
        public GameObject[] m_awards;           //物品图标
        public Text m_title;//按钮标题
        public GameObject m_attackInfo;//观战信息
        public Text m_actStr;//左边文字
        public Text m_actTxt;//右边数字
        [PanelTextAttr(139)]
        public Text comfirmBtn;
        [PanelTextAttr(143)]
        public Text rechallBtn;
        protected override void OnInit()
        {
            base.OnInit();
            ChallOverCtrl ctrl = m_ctrl as ChallOverCtrl;
            Layer = PanelLayer.AboveWindow;
            if (m_closeBtn)
            {
                // The close button goes through ConfirmBtn, so on a first-clear result it advances
                // to the star page instead of closing.
                m_closeBtn.onClick.AddListener(ctrl.ConfirmBtn);
            }
            if (m_reChall)
            {
                m_reChall.onClick.AddListener(ctrl.ReChall);
            }
        }

        public void SetPanel()
        {
            CancelInvoke("set");
            // Cancelling the pending call first means repeated calls restart a single 0.05-second
            // delay before the scale-in.
            Invoke("set", 0.05f);
        }

        void set()
        {

            m_bg.gameObject.SetActive(true);
            m_bg.localScale = Vector3.zero;
            m_bg.DOScale(1, 0.2f);
        }

    }
}
