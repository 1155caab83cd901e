/*
 * Defines the fight loading view, bound to the "TeamLoading" prefab and TeamLoadingCtrl, drawn on
 * the top layer, with one list for the team and one for opponents.
 */
using UnityEngine.UI;
using UnityEngine;
using SoltaDor;

namespace SoltaDor
{
    [PanelCtrlType(typeof(TeamLoadingCtrl))]
    [PrefabName("TeamLoading")]
    public class TeamLoadingPanel : BasePanel
    {
        public UIList lstAllUsers;
        public UIList lstAllOpponents;


        protected override void OnInit()
        {
            base.OnInit();

           
            Layer = PanelLayer.Top;

            var l_ctrl = m_ctrl as TeamLoadingCtrl;
        }
    }
}
