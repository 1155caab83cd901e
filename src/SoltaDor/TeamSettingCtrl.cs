/*
 * Edits the current team's name, password and quick-join setting. OnPanelShow loads the form from
 * TeamModel.MyTeamInfo, which must be set before the panel opens. The toggle handlers keep a
 * password and public quick join from both being on. SetDone checks the form, writes the results
 * back to TeamModel, broadcasts JOINED_TEAM, sends ChangeTeamInfo and closes the panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using msg;

namespace SoltaDor
{
	public class TeamSettingCtrl : BaseCtrl 
	{
		private TeamSettingPanel m_panel;

        public override void Init()
		{
            base.Init();
            m_panel = Panel as TeamSettingPanel;
        }

		public override void DeInit()
		{
            base.DeInit();
        }

		public override void OnPanelShow(object data)
		{

            // With no saved name, a default built from the player's name plus a message suffix is
            // shown as placeholder text, and the name input is left untouched.
            if (string.IsNullOrEmpty(TeamModel.Instance.MyTeamInfo.teamName))
            {
                m_panel.m_defaultTeamName.text = PlayerModel.Instance.humanInfo.name + SysMsgManager.GetMsg(SysMsgConst.TEAM_NAME);
            }
            else
            {
                m_panel.m_teamName.text = TeamModel.Instance.MyTeamInfo.teamName;
            }

            m_panel.m_passWord.enabled = TeamModel.Instance.MyTeamInfo.isPassword;

            // Setting isOn can invoke the toggles' onValueChanged handlers when the value changes;
            // HasPassword is also called directly below so the password field is set even when the
            // toggle value stays the same.
            m_panel.m_hasPassword.isOn = TeamModel.Instance.MyTeamInfo.isPassword;
            m_panel.m_CanBeJoin.isOn = TeamModel.Instance.MyTeamInfo.isQuickJoin; ;

            m_panel.m_CanJoinText.text = TeamModel.Instance.MyTeamInfo.isQuickJoin ? SysMsgManager.GetMsg(SysMsgConst.TEAM_PUBLIC) : SysMsgManager.GetMsg(SysMsgConst.TEAM_PRIVATE);

            HasPassword(TeamModel.Instance.MyTeamInfo.isPassword);
            base.OnPanelShow(data);

		}

        public void HasPassword(bool value)
        {
            if (value)
            {
                m_panel.m_passWord.enabled = true;
                // Turning a password on forces quick join off. That toggle change runs
                // CanBeJoin(false), which sets the label to private.
                m_panel.m_CanBeJoin.isOn = false;

                // A previously saved password is put back into the field when one exists.
                if (!string.IsNullOrEmpty(TeamModel.Instance.TeamPassword))
                {
                    m_panel.m_passWord.text = TeamModel.Instance.TeamPassword;
                }
            }
            else
            {
                m_panel.m_passWord.enabled = false;
                m_panel.m_passWord.text = string.Empty;
            }

            m_panel.m_defaultPassword.SetActive(value);
        }


        public void CanBeJoin(bool value)
        {
            if(value)
            {
                // Quick join is refused while a password is on. Resetting the toggle runs
                // CanBeJoin(false), which sets the label back to private.
                if(m_panel.m_hasPassword.isOn)
                {
                    PopupManager.ShowTips(SysMsgConst.TEAM_NO_PASSWORD);
                    m_panel.m_CanBeJoin.isOn = false;
                    return;
                }
                m_panel.m_CanJoinText.text = SysMsgManager.GetMsg(SysMsgConst.TEAM_PUBLIC);
            }
            else
            {
                m_panel.m_CanJoinText.text = SysMsgManager.GetMsg(SysMsgConst.TEAM_PRIVATE);
            }

        }

        public void SetDone()
        {
            if(WordsFilter.Inst.HasBadWord(m_panel.m_teamName.text) == true)
            {
                PopupManager.ShowTips(SysMsgConst.TEAM_BAD_WORD);
                return;
            }

            // isQuickJoin is read from the label text, not the toggle, and is written to the model
            // before the checks below, so a later rejection leaves it already changed.
            TeamModel.Instance.MyTeamInfo.isQuickJoin = m_panel.m_CanJoinText.text == SysMsgManager.GetMsg(SysMsgConst.TEAM_PUBLIC) ? true : false;

            // An empty name takes the default placeholder. A name within TEAM_NAME_LIMIT bytes is
            // accepted. A longer name shows a tip and stops before any password or request
            // handling.
            if (string.IsNullOrEmpty(m_panel.m_teamName.text))
            {
                TeamModel.Instance.MyTeamInfo.teamName = m_panel.m_defaultTeamName.text;
            }
            else if(RoleNameHelper.GetByteCount(m_panel.m_teamName.text) <=GlobalParamConfig.TEAM_NAME_LIMIT)
            {
                TeamModel.Instance.MyTeamInfo.teamName = m_panel.m_teamName.text;
            }
            else
            {
                PopupManager.ShowTips(SysMsgConst.TEAM_NAME_LIMIT);
                return;
            }

            // The password branch is taken when the field is enabled or holds text, and accepts
            // the entry only if HasFourNum returns true; otherwise a tip is shown and nothing is
            // sent.
            if (m_panel.m_passWord.enabled || m_panel.m_passWord.text != string.Empty)
            {
                if(TeamModule.Instance.HasFourNum(m_panel.m_passWord.text) == true)
                {
                    TeamModel.Instance.MyTeamInfo.isPassword = true;
                    TeamModel.Instance.TeamPassword = m_panel.m_passWord.text;
                }
                else
                {
                    PopupManager.ShowTips(SysMsgConst.TEAM_PASSWORD_REQUIREMENT);
                    return;
                }
               
            }
            else
            {
                TeamModel.Instance.MyTeamInfo.isPassword = false;
                TeamModel.Instance.TeamPassword = string.Empty;
            }
            // Broadcast before the request is sent. In TeamListCtrl, a pending quick-join listener
            // reacts to this message by closing the list and opening MyTeamPanel.
            Messenger.Broadcast(MessengerEvent.JOINED_TEAM);
            if(TeamModel.Instance.MyTeamInfo.isPassword)
            {
                // The stored password is sent only when a password is set; otherwise an empty
                // string is sent.
                TeamModule.Instance.ChangeTeamInfo(TeamModel.Instance.MyTeamInfo.teamName, TeamModel.Instance.MyTeamInfo.isQuickJoin, TeamModel.Instance.TeamPassword);
            }
            else
            {
                TeamModule.Instance.ChangeTeamInfo(TeamModel.Instance.MyTeamInfo.teamName, TeamModel.Instance.MyTeamInfo.isQuickJoin, string.Empty);
            }

            ClosePanel();
        }


    }
}
