namespace SoltaDor
{
    using UnityEngine;
    using UnityEngine.UI;
    using UniCore;

    /// <summary>
    /// The attributes bind this panel to its prefab and to GainItemTipsCtrl, which reads the timing
    /// fields below.
    /// </summary>
    [PrefabName("GainItemTips")]
    [PanelCtrlType(typeof(GainItemTipsCtrl))]
    public class GainItemTipsPanel : BasePanel
    {
        // 道具列表
        public UIList lstItems;
        // 文本提示“
        public Text labTitle;
        // group 淡出
        public CanvasGroup layAll;
        /// <summary>
        /// The delay between the fade-in starts of consecutive rows.
        /// </summary>
        public float itemSpacingTime=0.2f;
        public float itemShowTime =  0.2f;
        /// <summary>
        /// Used both as the fade-out duration and as the per-row step that moves each fade-out
        /// start earlier.
        /// </summary>
        public float HideTime = 0.2f;
        /// <summary>
        /// Extra wait added before the fade-outs begin.
        /// </summary>
        public float ShowDelayTime = 0.5f;

        protected override void OnInit()
        {
            base.OnInit();
            var ctrl = m_ctrl as GainItemTipsCtrl;            
        }
    }
}
