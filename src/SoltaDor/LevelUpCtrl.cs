/*
 * Steps the level-up popup through each gained level, one at a time. OnPanelShow receives the
 * number of levels gained and shows the first one. After that, either the countdown in Update or
 * the panel's tween-complete callback calls PlayNextLevel, until the remaining count reaches zero
 * and the panel closes. SetLevel writes the label, restarts the tween and plays the level-up
 * action on the current player entity. Hiding the panel opens the chat panel.
 */
using System.Linq;
using UnityEngine;

namespace SoltaDor
{
    public class LevelUpCtrl : BaseCtrl
    {
        private LevelUpPanel m_panel;
        private int m_curLevel;
        /// <summary>
        /// Levels still to show after the current one; Update and OnTweenComplete only advance
        /// while it is above zero.
        /// </summary>
        private int m_levelUpNum;
        /// <summary>
        /// Seconds left before Update forces the next level; it is reset to levelUpShowInterval
        /// each time a level is shown.
        /// </summary>
        private float m_nextShowTime;

        #region 生命周期
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();

            m_panel = Panel as LevelUpPanel;
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        public override void OnPanelShow(object data)
        {
            base.OnPanelShow(data);

            m_levelUpNum = Mathf.Max(0, (int)data);

            msg.DHuman humanInfo = PlayerModel.Instance.humanInfo;
            // Starts at the first gained level, capped at the current level. With level 10 and
            // data 3 it starts at 8 and later shows 9 and 10. With data 0 it shows 10 and the
            // count drops to -1, so nothing follows.
            m_curLevel = Mathf.Min(humanInfo.level, humanInfo.level - m_levelUpNum + 1);
            SetLevel(m_curLevel);
            m_levelUpNum--;
            m_nextShowTime = GlobalParamConfig.levelUpShowInterval;
        }

        public void OnTweenComplete()
        {
            if (m_levelUpNum > 0)
            {
                // The label is hidden here, and SetLevel turns it back on for the new level.
                m_panel.m_levelLb.gameObject.SetActive(false);
                PlayNextLevel();
            }
            else
            {
                ClosePanel();
            }
        }

        public override void OnPanelHide()
        {
            base.OnPanelHide();

            Singleton<PanelManager>.Instance.Open<ChatSystemPanel>();
        }
        #endregion

        private void SetLevel(int level)
        {
            // A missing config leaves the label empty. With turn 2 and level 5 the text is the
            // turn number, then message 21, then Lv.5.
            ConfLevelUp conf = ConfLevelUp.Get(level);
            string str = string.Empty;
            if (conf != null)
            {
                if(conf.turn > 0)
                {
                    str = conf.turn + SysMsgManager.GetMsg(21);
                }
                str += "Lv." + conf.level;
            }

            m_panel.m_levelLb.gameObject.SetActive(true);
            m_panel.m_levelLb.text = str;
            m_panel.RestartTween();

            BaseEntity entity = null;
            // The town player is used in the main town or a public scene; otherwise it is the
            // battle entity with the player's BattleID.
            if(SceneModule.Instance.IsInMainTownMap || SceneModule.Instance.IsInPublicScene)
            {
                entity = MainTownModule.Instance.Player;
            }
            else if (SceneModule.Instance.IsInPublicScene)
            {
                entity = PublicSceneModule.Instance.Player;
            }
            else
            {
                entity = BattlePresentModule.Instance.GetEntity<PlayerEntity>(PlayerModel.Instance.BattleID);
            }

            // Only PlayerEntity and PlayerTownEntity play the level-up action; any other entity
            // type, or none, is ignored.
            if(entity != null)
            {
                if (entity is PlayerEntity)
                {
                    (entity as PlayerEntity).PlayActOnHorse(GlobalParamConfig.playerLevelUpAct);
                }
                else if (entity is PlayerTownEntity)
                {
                    (entity as PlayerTownEntity).PlayActOnHorse(GlobalParamConfig.playerLevelUpAct);
                }
            }
        }

        public override void Update()
        {
            base.Update();

            if(m_levelUpNum > 0)
            {
                m_nextShowTime -= Time.deltaTime;
                if(m_nextShowTime <= 0)
                {
                    PlayNextLevel();
                }
            }
        }

        private void PlayNextLevel()
        {
            m_levelUpNum--;
            m_nextShowTime = GlobalParamConfig.levelUpShowInterval;
            m_curLevel++;
            SetLevel(m_curLevel);
        }
    }
}
