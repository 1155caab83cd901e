/*
 * Panel bound to WaitFightReconnectCtrl and the WaitFightReconnect prefab; it only holds the tip
 * Text that the controller fills.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SoltaDor
{
#pragma warning disable 0414

    [PanelCtrlType(typeof(WaitFightReconnectCtrl))]
    [PrefabName("WaitFightReconnect")]
    public class WaitFightReconnectPanel : BasePanel
    {
        public Text m_tips;
        protected override void OnInit()
        {
            base.OnInit();
            WaitFightReconnectCtrl ctrl = m_ctrl as WaitFightReconnectCtrl;
        }
    }

#pragma warning restore 0414
}
