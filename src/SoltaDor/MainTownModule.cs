/*
 * Main-town scene controller: it handles the initial data packet and property changes from the
 * server, keeps a set of dynamically added NPCs that is replayed whenever the town's NPCs are
 * built, and routes the player back to the main town. It also sequences popups: a level change
 * pauses the combat-power popup and records a pending level-up. The level-up panel opens at once
 * or when the blocking task or story panel closes, and closing it resumes the combat popup with
 * the gain made meanwhile. Init registers every packet and event handler that DeInit removes, so
 * the two must stay paired.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg;

namespace SoltaDor
{
    internal class MainTownModule : SceneBaseModule
    {
        public static MainTownModule Instance;

        public MainTownModule()
        {
        }

        /// <summary>
        /// Set only by OnSCInitData and cleared by Init and Reset.
        /// </summary>
        public bool isRecvAllData;//数据接收完毕

        public bool isEnterRep;

        /// <summary>
        /// When false, OnSCPropInfoChange still records combat but opens no popup.
        /// </summary>
        private bool m_IsShowFightVal;//显示战力提升面板
        /// <summary>
        /// Combat value captured by PauseShowFightVal and compared in StartShowFightVal.
        /// </summary>
        private int m_BaseFightVal;//基准战力

        /// <summary>
        /// A level-up waiting to be shown because a blocking panel was open.
        /// </summary>
        private bool m_hasPlayerLevelUp; //角色等级是否提升
        /// <summary>
        /// Levels gained in the latest change, current minus old.
        /// </summary>
        private int m_levelUpNum;  //角色升级数量

        public bool isLogined;//允许登陆

        // 动态Npc
        private HashSet<int> m_dynamicNpcList = new HashSet<int>();

        /// <summary>
        /// Last SCInitData received, exposed read-only through initData.
        /// </summary>
        private SCInitData m_initData;
        public SCInitData initData
        {
            get { return m_initData; }
        }

        public override void Init()
        {
            base.Init();
            Instance = this;

            // The combat popup is enabled from the start.
            m_IsShowFightVal = true;

            this.isRecvAllData = false;
            this.isLogined = false;
            this.isEnterRep = false;

            MsgHandler.Reg(msg.MsgDef.SCInitData,OnSCInitData);
            MsgHandler.Reg(msg.MsgDef.SCPropInfoChange, OnSCPropInfoChange);

            // 监听动态Npc 的创建
            Messenger<int>.AddListener(CEvent.MainTown_NpcCreate, CreateDynamicNpc);
            Messenger<int>.AddListener(CEvent.MainTown_NpcRemove, RemoveNpc);
            // 监听角色等级变化，判断是否有升级
            Messenger<int, int>.AddListener(CEvent.RoleUpLevelEffect, OnPlayerLevelChange);
            Messenger<BasePanel>.AddListener(CEvent.OnPanelHide, OnPanelHide);
        }

        public override void DeInit()
        {
            base.DeInit();

            MsgHandler.UnReg(msg.MsgDef.SCInitData,OnSCInitData);
            MsgHandler.UnReg(msg.MsgDef.SCPropInfoChange, OnSCPropInfoChange);
            Messenger<int>.RemoveListener(CEvent.MainTown_NpcCreate, CreateDynamicNpc);
            Messenger<int>.RemoveListener(CEvent.MainTown_NpcRemove, RemoveNpc);

            Messenger<int, int>.RemoveListener(CEvent.RoleUpLevelEffect, OnPlayerLevelChange);

            Messenger<BasePanel>.RemoveListener(CEvent.OnPanelHide, OnPanelHide);
        }

        public override void Reset()
        {
            base.Reset();

            this.isRecvAllData = false;
            this.isLogined = false;
            this.isEnterRep = false;

            // Dynamic NPCs are dropped so they are not recreated after a reset; m_IsShowFightVal
            // keeps its value.
            m_dynamicNpcList.Clear();
        }

        public override void Enter()
        {
            base.Enter();
        }

        //暂停显示战力提升面板
        public void PauseShowFightVal()
        {
            m_IsShowFightVal = false;
            // Baseline for StartShowFightVal; gains during the pause are still written to combat
            // by OnSCPropInfoChange.
            m_BaseFightVal = PlayerModel.Instance.humanInfo.combat;
        }

        //恢复显示战力提升面板
        public void StartShowFightVal()
        {
            m_IsShowFightVal = true;
            // One popup covers the whole gain since the pause. Example: baseline 1000 and combat
            // rising to 1200 then 1300 while paused give a single popup from 1000 to 1300.
            if (m_BaseFightVal < PlayerModel.Instance.humanInfo.combat)
                PanelManager.Instance.Open<FightValUpPanel>(new int[] { m_BaseFightVal, PlayerModel.Instance.humanInfo.combat });//重新打印
        }


        // 主角属性变化
        private void OnSCPropInfoChange(System.Object data)
        {
            SCPropInfoChange message = data as SCPropInfoChange;
            if (PlayerModel.Instance == null) return;
            if (PlayerModel.Instance.humanInfo == null) return;            
            PlayerModel.Instance.humanInfo.prop = message.prop;
            // Compares against the stored combat before it is overwritten below, so the popup gets
            // the old and new values.
            if (m_IsShowFightVal && message.combat > PlayerModel.Instance.humanInfo.combat)
            {
                //打印战力
                PanelManager.Instance.Open<FightValUpPanel>(new int[] { PlayerModel.Instance.humanInfo.combat, message.combat });
            }
            // Combat is stored whether or not a popup was shown, then listeners are told
            // attributes changed.
            PlayerModel.Instance.humanInfo.combat = message.combat;
            Messenger.Broadcast(CEvent.AttrChanged);
        }

        public override void Update()
        {
            base.Update();
        }

        public override void Leave()
        {          
            base.Leave();           
        }


        /// <summary>
        /// 创建Npc
        /// </summary>
        public override void CreateNPC()
        {
            base.CreateNPC();
            // After the base NPCs, every recorded dynamic NPC is spawned again.
            foreach (var item in m_dynamicNpcList)
            {
                CreateNpc(item);
            }
        }

        private void CreateDynamicNpc(int npcSn)
        {
            // Duplicate sns are ignored; outside the main-town map the sn is only recorded and
            // spawned by the next CreateNPC.
            if (!m_dynamicNpcList.Contains(npcSn))
            {
                m_dynamicNpcList.Add(npcSn);
                if (SceneModule.Instance.IsInMainTownMap)
                {
                    CreateNpc(npcSn);
                }
            }
           
        }

        protected override void RemoveNpc(int npcSn)
        {
            base.RemoveNpc(npcSn);
            // The sn is forgotten as well, so later CreateNPC calls do not bring it back.
            m_dynamicNpcList.Remove(npcSn);
        }

        #region 协议

        public void OnSCInitData(System.Object data)
        {
            this.m_initData = (SCInitData)data;
            PlayerModel.Instance.humanInfo = this.m_initData.human;

            MainTownModel.Instance.CurStageSn = this.m_initData.stageSn;           
            // The scene config comes from curMainTownSn, not from the received stageSn.
            m_CurScene = ConfPublicScene.Get(MainTownModel.Instance.curMainTownSn);
            
            // Set last, after player info and scene are in place.
            this.isRecvAllData = true;
        }

        /// <summary>
        /// 进主城场景
        /// </summary>
        public void GoToScene(int sceneSn)
        {
            // m_CurScene is updated before the switch packet is queued, not on a server reply.
            m_CurScene = ConfPublicScene.Get(sceneSn);
            CSStageSwitch pack = new CSStageSwitch();
            pack.stageSn = sceneSn;
            ConnectAPI.QueuePacket(pack);
        }

        #endregion

        /// <summary>
        /// 检测Npc与玩家位置是否重合
        /// </summary>
        /// <returns>与门 不可行走  npc请勿接近</returns>
        public bool CheckValidNpcPosition(Vector3 pos)
        {
            // Only NPCs with a collider are checked; pos is a struct copy, so moving its y to each
            // collider's center leaves the caller's vector alone and makes the test horizontal
            // only. Returns false inside any NPC bounds.
            foreach (var item in m_dictNPCTownEntity)
            {
                if (item.Value.EntityCollider != null)
                {
                    Bounds originalBounds = item.Value.EntityCollider.bounds;
                    pos.y = originalBounds.center.y;                   
                    if (item.Value.EntityCollider.bounds.Contains(pos))
                    {
                        return false;
                    }
                }               
            }
            return true;
        }
        //是否回到初始场景
        public bool IsTransferToMainTown { get; set; }

        /// <summary>
        /// 关闭面板回调
        /// </summary>
        private void OnPanelHide(BasePanel panel)
        {
            // All popup sequencing below applies only in the main-town map.
            if (!SceneModule.Instance.IsInMainTownMap)
            {
                return;
            }

            // 显示战力面板
            if (panel is LevelUpPanel)
            {
                // Closing the level-up panel resumes the combat popup paused in
                // OnPlayerLevelChange.
                StartShowFightVal();
            }


            // 任务结束， 如果过程中没有对话，不在切场景，就展示任务结束。
            if (panel is TaskOverPanel && !PanelManager.Instance.IsPanelOpen<StoryPanel>() && PlayerTaskModel.Instance.HasEndTask(PlayerTaskModel.Instance.taskNow))
            {
                // An ended task comes first: the break-task event goes out and any pending
                // level-up stays pending.
                Messenger<int>.Broadcast(CEvent.PlayerTask_BreakTask, PlayerTaskModel.Instance.LastPoint);
                return;
            }

            // A pending level-up opens when the task-over panel closes with no story panel open,
            // or when the story panel closes with no task-over panel open and HasTransTaskOver not
            // positive.
            if (panel is TaskOverPanel && m_hasPlayerLevelUp && !PanelManager.Instance.IsPanelOpen<StoryPanel>())
            {
                PanelManager.Instance.Open<LevelUpPanel>(m_levelUpNum);
                m_hasPlayerLevelUp = false;
            }
            else if (panel is StoryPanel && !PanelManager.Instance.IsPanelOpen<TaskOverPanel>() && m_hasPlayerLevelUp && PlayerTaskModel.Instance.HasTransTaskOver<=0)
            {
                PanelManager.Instance.Open<LevelUpPanel>(m_levelUpNum);
                m_hasPlayerLevelUp = false;
            }

            // Canvases are shown again when a task-over panel closes while a TimeDragonPanel is
            // open.
            if (panel is TaskOverPanel && PanelManager.Instance.IsPanelOpen<TimeDragonPanel>())
            {
                PanelManager.Instance.ShowAllCanvas();
            }
        }

        /// <summary>
        /// 角色等级发生变化的回调
        /// </summary>
        private void OnPlayerLevelChange(int curLevel, int oldLevel)
        {
            if (!SceneModule.Instance.IsInMainTownMap)
            {
                return;
            }

            // Pausing first holds any combat gain from the level-up until the level-up panel
            // closes.
            PauseShowFightVal();

            m_hasPlayerLevelUp = true;
            m_levelUpNum = 0;
            // Example: old level 10 and current level 12 give 2.
            m_levelUpNum += curLevel - oldLevel;

            // Shown at once only when no story panel is open, at least one level was gained and
            // HasTransTaskOver is not positive; otherwise OnPanelHide shows it later.
            if (SceneModule.Instance.IsInMainTownMap && !PanelManager.Instance.IsPanelOpen<StoryPanel>() && m_levelUpNum > 0 && PlayerTaskModel.Instance.HasTransTaskOver<=0)
            {
                PanelManager.Instance.Open<LevelUpPanel>(m_levelUpNum);
                m_hasPlayerLevelUp = false;
            }
        }

        /// <summary>
        /// 回初始城镇
        /// </summary>
        public void GotoMainTown()
        {
            // Leaving a type-11 public scene while in a team asks first: a leader gets dialog
            // 15017 with breaking the team as callback, a member gets 15018 with quitting it; both
            // callbacks then head to the main town.
            if (SceneModule.Instance.IsInPublicScene && PublicSceneModule.Instance.CurScene.type == 11 && TeamModel.Instance.MyTeamInfo != null)
            {
                if (TeamModel.Instance.isTeamLeader())
                {
                    PopupManager.ShowDialog(15017, DismissTeamAndGoMainTown);
                }
                else
                {
                    PopupManager.ShowDialog(15018, LeaveTeamAndGoMainTown);
                }
            }
            else
            {
                GoMainTown();
            }
        }

        private void DismissTeamAndGoMainTown()
        {
            TeamModule.Instance.BreakTeam();
            GoMainTown();
        }

        private void LeaveTeamAndGoMainTown()
        {
            TeamModule.Instance.QuitTeam();
            GoMainTown();
        }

        private void GoMainTown()
        {
            // Switches to curMainTownSn through GoToScene.
            GoToScene(MainTownModel.Instance.curMainTownSn);
        }
    }

}
