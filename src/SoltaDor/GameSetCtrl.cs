/*
 * Runs the settings screen: player info, sub-panels for sound, language and graphics quality, role
 * switching and logout. Each show hides the sub-panel container and reloads player info and the
 * quality toggles. MianBtn chooses which sub-panel opens; some choices act without opening one.
 * Switching role and exiting both queue a logout packet, set MainTownModel flags and broadcast a
 * scene clear.
 */
namespace SoltaDor
{
    using System;

    using UnityEngine;
    using UnityEngine.UI;
    using UniCore;
    using msg;
    using GooglePlayGames;

    
    public class GameSetCtrl : BaseCtrl
    {
        GameSetPanel m_panel;
        public override void Init()
        {
            base.Init();
            m_panel = Panel as GameSetPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);
            m_panel.m_setPanel.SetActive(false);
            GetPlayerInfo();
            InitGraphicsSet();
        }

        /// <summary>
        /// 获取角色信息
        /// </summary>
        void GetPlayerInfo()
        {
            // Reads the name, numeric id and server name from PlayerModel at every show, so the
            // values stay current.
            var human = PlayerModel.Instance.humanInfo;
            m_panel.m_name.text = human.name;
            m_panel.m_playerId.text = human.id.ToString();
            m_panel.m_spot.text = PlayerModel.Instance.ServerName;
        }

        /// <summary>
        /// Does nothing when SceneModule has no instance. Otherwise the same logout as GameExit,
        /// but it also sets isReRole.
        /// </summary>
        public void SwitchRole()
        {
            if (SceneModule.Instance == null)
            {
                return;
            }

            BattleLogicModule.Instance.setFightType(EFight.FightNone);
            CSLogout packet = new CSLogout();
            packet.type = ELogout.LogoutActive;
            ConnectAPI.QueuePacket(packet);
            MainTownModel.Instance.isExit = true;
            MainTownModel.Instance.isReRole = true;
            Messenger.Broadcast((int)MsgError.EventClearScene);

        }

        public void GameExit()
        {
            if (SceneModule.Instance == null)
            {
                return;
            }
            BattleLogicModule.Instance.setFightType(EFight.FightNone);
            CSLogout packet = new CSLogout();
            packet.type = ELogout.LogoutActive;
            ConnectAPI.QueuePacket(packet);
            MainTownModel.Instance.isExit = true;

            // A Google Play Games sign-out is done only when the platform source is Google, before
            // the scene clear is broadcast.
            if (PlatformModel.Instance.Source == (int)EmSource.Google)
            {
                PlayGamesPlatform.Instance.SignOut();
            }
            Messenger.Broadcast((int)MsgError.EventClearScene);
        }

        public void MianBtn(int index)
        {
            SetPanel(index);
        }

        /// <summary>
        /// 查看公告详情
        /// </summary>
        public void OpenNotice()
        {
            Singleton<PanelManager>.Instance.Open<NoticeDescPanel>(null);
        }

        void SetPanel(int index)
        {
            // Index 1 shows a tip and index 3 opens an external page; both return without touching
            // the sub-panels.
            switch (index)
            {
                case 0:
                    FreshAudio();
                    break;
                case 1:
                    PopupManager.ShowTips(SysMsgManager.GetMsg(23));
                    return;
                case 2:
                    FreshLan();
                    break;


                    
                case 3:
                    {
                        Application.OpenURL("http://www.studio-site.example/");
                    }
                    return;

            }


            // Any other index shows only the sub-panel at that position; an index with no panel
            // leaves all of them hidden.
            for (int i = 0; i < m_panel.m_panels.Length; i++)
            {
                GameObject obj = m_panel.m_panels[i];

                if (obj != null)
                {
                    obj.SetActive(i == index);
                }
            }

            m_panel.m_setPanel.SetActive(true);
        }

        void FreshLan(bool show = false)
        {
            // The saved name must name an ELanguage member, or Enum.Parse throws; buttons are
            // indexed by the enum value minus one, so value 1 highlights button 0.
            string msg = PlayerPrefs.GetString("lan", "zhCN");
            int value = (int)Enum.Parse(typeof(ELanguage), msg);
            for (var i = 0; i < m_panel.m_selectLan.Length; i++)
            {
                if (i == value - 1)
                {
                    ImageLoader.LoadSprite("btn_public_btnSmall02", m_panel.m_selectLan[i].GetComponent<Image>());
                }
                else
                {
                    ImageLoader.LoadSprite("btn_public_btnSmall01", m_panel.m_selectLan[i].GetComponent<Image>());
                }
            }
        }

        /// <summary>
        /// 切换语言
        /// </summary>
        /// <param name="value"></param>
        public void SetLan(int value)
        {
            // The language changes only after the confirm dialog is accepted.
            PopupManager.ShowDialog(30011, () => { SetLangue(value); });
        }
        private void SetLangue(int value)
        {
            string msg = PlayerPrefs.GetString("lan", "zhCN");//获取当前语言
            // The button index maps back to the enum by adding one, the inverse of FreshLan.
            ELanguage lan = (ELanguage)(value + 1);//传参语言
            string lanStr = lan.ToString();
            // Picking the language already saved does nothing.
            if(msg == lanStr)
            {
                return;
            }
            GameLog.LinYe.Debug("点击的序号" + msg); 
            ScrollBarModel.Instance.SwitchLan((ELanguage)(value + 1));
            FreshLan(false);
        }
        void FreshAudio()
        {
            GameCenterModule.Instance.SetInitAudio(m_panel.m_audioOn, m_panel.m_audioOff);
            GameCenterModule.Instance.SetInitMusic(m_panel.m_musicOn, m_panel.m_musicOff);
        }

        public void MusicToggle(bool ison)
        {
            // The new state is broadcast first, then the on and off objects are refreshed from
            // GameCenterModule.
            Messenger<bool>.Broadcast((int)MsgError.EventPlayMusic, ison);
            GameCenterModule.Instance.SetInitMusic(m_panel.m_musicOn, m_panel.m_musicOff);
        }

        public void AudioToggle(bool ison)
        {
          Messenger<bool>.Broadcast((int)MsgError.EventPlaySound, ison);
          GameCenterModule.Instance.SetInitAudio(m_panel.m_audioOn, m_panel.m_audioOff);
        }

        public void CloseMinPanel()
        {
            m_panel.m_setPanel.SetActive(false);
        }


        #region Quality

        bool m_initGraphicsSet;

        /// <summary>
        /// A stored level outside the toggle array leaves every toggle unchanged.
        /// </summary>
        void InitGraphicsSet()
        {
            var q = QualityUtils.Get().GetQuality();
            if (q.quality < m_panel.m_graphicsQualityToggles.Length)
            {
                m_panel.m_graphicsQualityToggles[q.quality].isOn = true;
            }

            // Set only after the toggle is changed, so on the first show the change event from
            // that toggle is ignored rather than reapplying the level.
            m_initGraphicsSet = true;
        }

        public void OnGraphicsQualityChanged(bool isOn)
        {
            // Events with isOn false are ignored, so only the toggle being turned on applies a
            // level; the first toggle that is on sets the level by its index.
            if (!isOn || !m_initGraphicsSet)
                return;

            for (var i = 0; i < m_panel.m_graphicsQualityToggles.Length; i++)
            {
                if (m_panel.m_graphicsQualityToggles[i].isOn)
                {
                    QualityUtils.Get().SetQualityLevel((QualityUtils.QualityLevel)i);
                    break;
                }
            }
        }
        #endregion
    }
}
