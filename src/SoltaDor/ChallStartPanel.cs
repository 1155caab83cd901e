/*
 * View for the challenge start panel, bound to ChallStartCtrl and the ChallStart prefab. OnInit
 * connects the close, challenge and rank buttons to the controller's ClosePanel, ChallGo and
 * OpenRank. OnDeInit removes the same three listeners. The controller fills the text, image, star
 * and award fields on show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	[PanelCtrlType(typeof(ChallStartCtrl))]
	[PrefabName("ChallStart")]
	public class ChallStartPanel : BasePanel
	{
        #region  UI组件
        public Button m_closeBtn;
        public Button m_chall;
        public Button m_challRank;
        public GameObject[] m_awards;
        public Image m_mainImg;
        public Transform m_stars;
        public Text m_expectInfo;
        public Text m_mapInfo;
        public Text m_mapName;
        [PanelTextAttr(26012)]
        public Text m_challRankTxt;
        [PanelTextAttr(26014)]
        public Text m_challBtnTxt;
        [PanelTextAttr(26013)]
        public Text m_firstAward;
        #endregion

        protected override void OnInit()
        {
            base.OnInit();
            ChallStartCtrl m_ctrl = this.m_ctrl as ChallStartCtrl;
            // Each button is optional; Unity's object bool check skips any that is unassigned or
            // destroyed.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(m_ctrl.ClosePanel);
            }
            if (m_chall)
            {
                m_chall.onClick.AddListener(m_ctrl.ChallGo);
            }
            if (m_challRank)
            {
                m_challRank.onClick.AddListener(m_ctrl.OpenRank);
            }
        }

        protected override void OnDeInit()
        {
            base.OnDeInit();
            // The listeners can be removed because a new delegate to the same method on the same
            // controller compares equal to the one added in OnInit.
            ChallStartCtrl m_ctrl = this.m_ctrl as ChallStartCtrl;
            if (m_closeBtn)
            {
                m_closeBtn.onClick.RemoveListener(m_ctrl.ClosePanel);
            }
            if (m_chall)
            {
                m_chall.onClick.RemoveListener(m_ctrl.ChallGo);
            }
            if (m_challRank)
            {
                m_challRank.onClick.RemoveListener(m_ctrl.OpenRank);
            }
        }
    }
}
