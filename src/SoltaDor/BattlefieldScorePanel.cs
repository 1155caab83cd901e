/*
 * Holds the three Text fields that the team-battle score controller writes: own score, enemy score
 * and remaining time. OnInit does only the base setup.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    [PrefabName("BattlefieldScore"), PanelCtrlType(typeof(BattlefieldScoreCtrl))]
    public class BattlefieldScorePanel : BasePanel
    {
        public Text txtScore;
        public Text txtScore2;
        public Text txtTime;

        protected override void OnInit()
        {
            base.OnInit();
            BattlefieldScoreCtrl battlefieldScoreCtrl = base.m_ctrl as BattlefieldScoreCtrl;
        }


    }
}
