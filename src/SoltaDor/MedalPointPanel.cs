/*
 * Binds the MedalPoint prefab's widgets to MedalPointCtrl. OnInit puts the panel on the sub-window
 * layer and wires the close and open buttons to the controller, and OnSetText fills the static
 * labels from system message ids.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
	[PrefabName("MedalPoint")]
	[PanelCtrlType(typeof(MedalPointCtrl))]
	public class MedalPointPanel : BasePanel
	{
		public Button m_closeBtn;

		public Button m_openPointBtn;

        public Text m_costmat;

        public Text m_costcoin;

        /// <summary>
        /// Parent of the point tiles, each of which is named by its grid index.
        /// </summary>
        public Transform m_allobj;

        /// <summary>
        /// Template cloned for each tile; it must carry a MedalPointItem.
        /// </summary>
        public GameObject m_instPoint;

        public CanvasGroup m_completeObj;

        public Image m_matImg,m_coinImg,m_matCostImg,m_coinCostImg;

        /// <summary>
        /// Pool of floating number labels that the controller's PointTxt hands out.
        /// </summary>
        public Transform m_allNum;

        public GameObject m_down;

        public Text m_title,m_cost,m_completeTxt;

        [PanelTextAttr((int)TableMessageEntry.MedalPoint_Open)]
        public Text m_open;

        protected override void OnInit()
        {
            base.OnInit();
			Layer = PanelLayer.SubWindow;
			MedalPointCtrl ctrl = m_ctrl as MedalPointCtrl;
            // Each button is wired only if it is assigned in the prefab.
            if (m_closeBtn)
            {
                m_closeBtn.onClick.AddListener(ctrl.OnClosePanel);
            }

			if (m_openPointBtn)
			{
				m_openPointBtn.onClick.AddListener(ctrl.OpenPoint);
			}
        }

        public override void OnSetText()
        {
            base.OnSetText();
            SysMsgManager.SetText(m_title, 18000);
            SysMsgManager.SetText(m_cost, 18001);
            SysMsgManager.SetText(m_completeTxt, 18004);
        }
    }
}
