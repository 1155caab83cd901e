/*
 * Fills the team-battle result screen from a BattlefieldResultData. It writes both scores, then
 * builds the own-team and enemy-team rows by matching each TeamModel member's id against the
 * humanId of the entries in dictData. Last it shows either victory or defeat. The back button goes
 * to the current scene's sn, so the player re-enters that scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
namespace SoltaDor
{
    public class BattlefieldResultCtrl : BaseCtrl
    {
        private BattlefieldResultPanel m_panel;
        private BattlefieldResultData m_Data;

        public BattlefieldResultCtrl()
        {
        }

        public override void Init()
        {
            base.Init();
            this.m_panel = base.Panel as BattlefieldResultPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            this.m_Data = (data as BattlefieldResultData);
            if (this.m_Data == null)
            {
                return;
            }
            // A tie also shows goDefeat below, because that object is active whenever myScore <=
            // enemyScore. This text is set only in the tie case.
            if (this.m_Data.myScore == this.m_Data.enemyScore)
            {
                this.m_panel.txtResult.text = "平   局";
            }
            this.m_panel.txtMyScore.text = this.m_Data.myScore.ToString();
            this.m_panel.txtEnemyScore.text = this.m_Data.enemyScore.ToString();
            // Rows follow TeamModel's member order, not dictData's order. A member with no
            // matching entry is left out, so a team of 5 with only 4 matching entries shows 4
            // rows.
            List<PVPPlayerData> list = new List<PVPPlayerData>();
            for (int i = 0; i < TeamModel.Instance.MyMenberInfo.Count; i++)
            {
                msg.DMemberInfo myMenber = TeamModel.Instance.MyMenberInfo[i];
                PVPPlayerData data2 = this.GetData(myMenber.fightHuman.id);
                if (data2 != null)
                {
                    list.Add(data2);
                }
            }
            this.m_panel.lstMyTeam.UpdateData(list, null);
            list = new List<PVPPlayerData>();
            for (int j = 0; j < TeamModel.Instance.BattlefieldOpponents.Count; j++)
            {
                msg.DFightHuman value2 = TeamModel.Instance.BattlefieldOpponents[j];
                PVPPlayerData data3 = this.GetData(value2.id);
                if (data3 != null)
                {
                    list.Add(data3);
                }
            }
            this.m_panel.lstEnemyTeam.UpdateData(list, null);
            // Example: at 3 to 3 only goDefeat is shown, and at 4 to 3 only goVictory is shown.
            this.m_panel.goVictory.SetActive((this.m_Data.myScore > this.m_Data.enemyScore));
            this.m_panel.goDefeat.SetActive((this.m_Data.myScore <= this.m_Data.enemyScore));
        }

        /// <summary>
        /// Copies dictData's values into a list and scans it in order. It returns the first entry
        /// whose humanId matches, or null if none matches.
        /// </summary>
        private PVPPlayerData GetData(long humanId)
        {
            List<PVPPlayerData> list = this.m_Data.dictData.Values.ToList<PVPPlayerData>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].humanId == humanId)
                {
                    return list[i];
                }
            }
            return null;
        }

        public void OnBackClick()
        {
            PublicSceneModule.Instance.GotoScene(PublicSceneModule.Instance.CurScene.sn, true);
        }
    }
}
