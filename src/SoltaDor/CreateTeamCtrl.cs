/*
 * Runs the create-team window, which either starts a single-player challenge or creates a team
 * with a name and an optional password. OnPanelShow picks the mode from the data string and fills
 * the title, rewards and icons. The double buttons edit TeamModel.AddDouble through TeamModule,
 * and SetDouble recomputes the costs. CreateTeam validates the input, sends the request, closes
 * the window and waits once for MATCHCREATE to open MyTeamPanel.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg;

namespace SoltaDor
{
    public class CreateTeamCtrl : BaseCtrl
    {
        private CreateTeamPanel m_panel;
        /// <summary>
        /// True when the panel was opened with "Single"; it changes both the gold cost in SetDouble
        /// and the flag passed to MaxDouble.
        /// </summary>
        private bool m_single = false;
        public CreateTeamCtrl()
            : base()
        {
        }

        public override void Init()
        {
            base.Init();
            m_panel = Panel as CreateTeamPanel;
        }
        public override void DeInit()
        {
            base.DeInit();
        }

        private void OnCreatedTeam()
        {
            // The listener removes itself, so each CreateTeam call opens MyTeamPanel at most once.
            Messenger.RemoveListener(MessengerEvent.MATCHCREATE, OnCreatedTeam);
            PanelManager.Instance.Open<MyTeamPanel>();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            // Reset to 1 on every show, so a value left from an earlier opening or from
            // ChangeDoubleCtrl does not carry over.
            TeamModel.Instance.AddDouble = 1;
            m_single = (string)data == "Single";
            if (m_single)
                ResetDouble();
            m_panel.m_singlePlay.SetActive(m_single);
            m_panel.m_TeamPlay.SetActive(!m_single);
            m_panel.m_defaultTeamName.text = PlayerModel.Instance.humanInfo.name + SysMsgManager.GetMsg(123);
            if (TeamModel.Instance.isRandomRep)
            {
                SetTitle(TeamModel.Instance.RepSn);
                SetAward(TeamModel.Instance.RepSn);
            }
            ConfItem conf = ConfItem.Get(2);
            ImageLoader.LoadSpriteAsync(conf.icon, m_panel.imgGold);
            conf = ConfItem.Get(3);
            ImageLoader.LoadSpriteAsync(conf.icon, m_panel.imgAct);
           
        }

        private void SetTitle(int radomSn)
        {
            m_panel.m_tital.text = ConfRandomRep.Get(radomSn).name;
            m_panel.m_info.text = "　　" + ConfRandomRep.Get(radomSn).desc;
        }

        private void SetAward(int id)
        {
            // Each reward entry is split on ';' into one string array, so "a;b" becomes ["a","b"];
            // the list is then handed to TaskModule to fill m_awards.
            string[] reward = ConfRandomRep.Get(id).reward;
            List<string[]> dropLis = new List<string[]>();
            for (int i = 0; i < reward.Length; i++)
            {
                string[] reas = reward[i].Split(';');
                dropLis.Add(reas);
            }
            TaskModule.Instance.SetAwards(m_panel.m_awards, dropLis, OnAwardClick);
        }

        public void HasPassword(bool value)
        {
            if (value)
                m_panel.m_password.enabled = true;
            else
            {
                m_panel.m_password.enabled = false;
                // Clearing the text makes CreateTeam see an empty password and send none.
                m_panel.m_password.text = string.Empty;
            }
                
            m_panel.m_defaultPassword.SetActive(value);
        }


        public void CreateTeam()
        {
            string strName = string.Empty;
            string strPassword = string.Empty;
            // Empty input falls back to the default name, and typed names over 16 bytes as counted
            // by RoleNameHelper are rejected. The chosen name, including the default, then goes
            // through the word filter.
            if (string.IsNullOrEmpty(m_panel.m_teamName.text))
                strName = m_panel.m_defaultTeamName.text;
            else if (RoleNameHelper.GetByteCount(m_panel.m_teamName.text) <= 16)
                strName = m_panel.m_teamName.text;
            else
            {
                PopupManager.ShowTips(15012);
                return;
            }

             if (WordsFilter.Inst.HasBadWord(strName))
            {
                PopupManager.ShowTips(15015);
                return;
            }
            if (m_panel.m_password.text != string.Empty)
            {
                // The format check runs on the raw text, and only the accepted value is trimmed.
                if (TeamModule.Instance.HasFourNum(m_panel.m_password.text))
                    strPassword = m_panel.m_password.text.Trim();
                else
                {
                    PopupManager.ShowTips(15011);
                    return;
                }
            }
            TeamModule.Instance.CreateTeam(TeamModel.Instance.CurRepActSn, strName, strPassword);
            ClosePanel();

            Messenger.AddListener(MessengerEvent.MATCHCREATE, OnCreatedTeam);
        }

        private void ResetDouble()
        {
            TeamModule.Instance.ResetDouble();
            SetDouble();
        }

        public void AddDouble()
        {
            // The result of AddDouble is not checked here, unlike in ChangeDoubleCtrl, so the
            // labels refresh even when nothing changed.
            TeamModule.Instance.AddDouble(true);          
            SetDouble();
        }


        public void ReduceDouble()
        {
            TeamModule.Instance.ReduceDouble(true);
            SetDouble();
        }

        private void SetDouble()
        {
            m_panel.m_singleDouble.text = TeamModel.Instance.AddDouble + SysMsgManager.GetMsg(15037);
            TeamModel.Instance.StrongCost = TeamModel.Instance.AddDouble * GlobalParamConfig.RandomRepActCost;
            m_panel.m_strongcost.text = TeamModel.Instance.StrongCost.ToString();
            if (TeamModel.Instance.StrongCost > PlayerModel.Instance.humanInfo.money.Act)
                m_panel.m_strongcost.color = ColorConst.error;
            else
                m_panel.m_strongcost.color = ColorConst.text;
            // Single mode subtracts one from the gold count. AddDouble 3 gives 2 ×
            // RandomRepTimesCostGold, while AddDouble 1 gives 0 and hides goGold; in team mode,
            // AddDouble 1 still costs one unit.
            int conCost = TeamModel.Instance.AddDouble;
            if (m_single)
                conCost -= 1;
            TeamModel.Instance.YuBiCost = conCost * GlobalParamConfig.RandomRepTimesCostGold;
            m_panel.goGold.SetActive(conCost > 0);
            m_panel.m_yubicost.text = TeamModel.Instance.YuBiCost.ToString();
        }

        private void OnAwardClick(ConfItem item)
        {
            TaskModule.Instance.ShowTip(item);
        }

        public void MaxDouble()
        {
            // Passes m_single where ChangeDoubleCtrl passes false for the same parameter.
            TeamModule.Instance.MaxDouble(m_single);
            SetDouble();
        }

        public void SingleChall()
        {
            TeamModule.Instance.SingleEnter();
        }
    }
}
