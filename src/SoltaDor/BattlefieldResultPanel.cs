/*
 * Holds the UI references of the team-battle result prefab that BattlefieldResultCtrl writes into.
 * It also wires the optional close button to the controller's OnBackClick.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace SoltaDor
{
    [PrefabName("BattlefieldResult"), PanelCtrlType(typeof(BattlefieldResultCtrl))]
    public class BattlefieldResultPanel : BasePanel
    {
        public Button m_closeBtn;
        public Text txtResult;
        public Text txtMyScore;
        public Text txtEnemyScore;
        public Text txtMyTeam;
        public Text txtEnemyTeam;
        public UIList lstMyTeam;
        public UIList lstEnemyTeam;
        public GameObject goVictory;
        public GameObject goDefeat;

        protected override void OnInit()
        {
            base.OnInit();
            // m_ctrl is cast to the controller type named in PanelCtrlType. If m_closeBtn is not
            // assigned, no listener is added and the panel has no back action.
            BattlefieldResultCtrl resultCtrl = base.m_ctrl as BattlefieldResultCtrl;
            if (this.m_closeBtn != null)
            {
                this.m_closeBtn.onClick.AddListener(new UnityAction(resultCtrl.OnBackClick));
            }
        }


    }
}
