/*
 * Shows pre-fight loading progress for team members and, in battlefield fights, for opponents.
 * OnPanelShow receives the upper bound of the current loading stage and fills both lists the first
 * time. Update turns the asset loader's progress into an overall percentage for the local player,
 * displays it and sends it in CSFightLoading whenever it changes. OnFightLoading writes the
 * percentages other players report. GetLoading finds a player's list item by the player's index in
 * TeamModel's member or opponent list.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using msg;
using UniCore;

namespace SoltaDor
{
	public class TeamLoadingCtrl : BaseCtrl 
	{
		private TeamLoadingPanel m_panel;
        /// <summary>
        /// m_prePro and m_curPro are the lower and upper bounds of the current stage. m_preSendPro
        /// is the loader value last processed in Update.
        /// </summary>
        private float m_prePro;
        private float m_curPro;
        private float m_preSendPro;

        private TeamPlayerLoading m_MyLoading;

        public override void Init()
		{
			base.Init();
            m_prePro = 0;
            m_curPro = 0;
            m_MyLoading = null;
            m_panel = Panel as TeamLoadingPanel;
            MsgHandler.Reg(msg.MsgDef.SCFightLoading, OnFightLoading);
		}
		public override void DeInit()
		{
			base.DeInit();

            m_MyLoading = null;
            MsgHandler.UnReg(msg.MsgDef.SCFightLoading, OnFightLoading);
        }
        void OnFightLoading(object data)
        {
            SCFightLoading packet = data as SCFightLoading;
            // The local player's own percentage is computed in Update, so server reports for that
            // id are ignored.
            if(packet.humanId == PlayerModel.Instance.humanInfo.id)
            {
                return;
            }
            TeamPlayerLoading tLoading = GetLoading(packet.humanId);
            if (tLoading != null)
            {
                tLoading.txtProLoading.text = packet.progress.ToString() + "%";
            }
        }
        public override void Update()
        {
            base.Update();

            // Nothing is computed or sent until OnPanelShow has found the local player's item.
            if (m_MyLoading == null)
                return;

            var curPro = AssetLoader.CurrentProgress();
            // Skipped when the loader value hasn't changed, so a packet goes out only on change
            // rather than every frame.
            if (curPro == m_preSendPro)
                return;

            var fightLoading = new CSFightLoading();
            // Maps loader progress into the stage range. With prePro 0.3, curPro 0.6 and loader
            // 0.5: (0.5 × 0.3 + 0.3) × 100 = 45.
            fightLoading.progress = Mathf.FloorToInt((curPro * (m_curPro - m_prePro) + m_prePro) * 100);
            // During reconnection the packet is not queued, but the local label and m_preSendPro
            // still update.
            if (!GameCenterModule.Instance.isInReconnecting) ConnectAPI.QueuePacket(fightLoading);
            m_MyLoading.txtProLoading.text = fightLoading.progress.ToString() + "%";
            m_preSendPro = curPro;
        }
       
         
        public override void OnPanelShow(object data)
		{
            base.OnPanelShow(data);

            // Each show starts a new stage: the previous upper bound becomes the new lower bound.
            // data must be a boxed float, or the cast throws.
            m_prePro = m_curPro;
            m_preSendPro = 0;
            m_curPro = (float)data;
            // Lists are built only on the first show after a hide; later shows only move the stage
            // bounds.
            if (m_MyLoading == null)
            {
                m_panel.lstAllUsers.UpdateData(TeamModel.Instance.MyMenberInfo);
                // The opponent list is visible only in battlefield fights.
                m_panel.lstAllOpponents.gameObject.SetActive(BattleLogicModule.Instance.FightType == EFight.FightBattlefield);
                if (BattleLogicModule.Instance.FightType == EFight.FightBattlefield)
                {
                    m_panel.lstAllOpponents.UpdateData(TeamModel.Instance.BattlefieldOpponents);
                }
                m_MyLoading = GetLoading(PlayerModel.Instance.humanInfo.id);
            }
        }

        private TeamPlayerLoading GetLoading(long humanId)
        {
            TeamPlayerLoading retLoading = null;
            if (TeamModel.Instance.MyMenberInfo != null)
            {
                for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
                {
                    var member = TeamModel.Instance.MyMenberInfo[i];
                    if (member.fightHuman.id == humanId)
                    {
                        // The item index equals the member index because lstAllUsers was filled
                        // from MyMenberInfo in the same order.
                        retLoading = m_panel.lstAllUsers.GetChild<TeamPlayerLoading>(i);
                        break;
                    }
                }
            }

            // The opponent search runs even after a team match, and a match here replaces the
            // earlier result.
            if (TeamModel.Instance.BattlefieldOpponents != null)
            {
                for (int i = 0; i < TeamModel.Instance.BattlefieldOpponents.Count; i++)
                {
                    var member = TeamModel.Instance.BattlefieldOpponents[i];
                    if (member.id == humanId)
                    {
                        retLoading = m_panel.lstAllOpponents.GetChild<TeamPlayerLoading>(i);
                        break;
                    }
                }
            }
            return retLoading;
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();
            // Clearing these makes the next show rebuild the lists and restart progress from 0.
            m_MyLoading = null;
            m_prePro = 0;
            m_curPro = 0;
        }
    }
}
