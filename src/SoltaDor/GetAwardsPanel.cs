/*
 * View for the reward panel, loaded from the GetAwards prefab and paired with GetAwardsCtrl.
 * OnInit sets the second-window layer, wires the close button to ClosePanel and the next-box
 * button to OpenNextBox. Any button that is not assigned is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
    [PrefabName("GetAwards")]
    [PanelCtrlType(typeof(GetAwardsCtrl))]
    public class GetAwardsPanel:BasePanel
    {
        
        public Button m_closeBtn;
        public UIList list;

        /// <summary>
        /// GetAwardsCtrl.SetInfo hands this to LotteryModel.AwardAniTran every time the panel
        /// shows.
        /// </summary>
        public Transform m_anipos;
        public Button m_nextBox;
        public Image m_nextboxImg;

        [PanelTextAttr(18050)]
        public Text m_getAwardTxt;
        [PanelTextAttr(18051)]
        public Text m_getNextBoxTxt;
        protected override void OnInit()
        {
            base.OnInit();
            Layer = PanelLayer.SecWindow;
            GetAwardsCtrl ctrl=m_ctrl as GetAwardsCtrl;
            if (m_closeBtn!=null)
            {
                m_closeBtn.onClick.AddListener(ctrl.ClosePanel);
            }
            if (m_nextBox)
            {
                m_nextBox.onClick.AddListener(ctrl.OpenNextBox);
            }
        }
    }
}
