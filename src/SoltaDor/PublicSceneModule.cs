/*
 * Keeps other players' town entities in step with the server for the current public scene. Init
 * registers handlers for human-appear, move and disappear messages. Appear messages that arrive
 * while the module is not enabled are stored in m_cachedHuman, and Enter turns them into entities
 * once the scene is active. Entities live in m_dictPlayerEntity keyed by human id. They are
 * stepped each Update, placed by move messages, and torn down by disappear messages or by Leave.
 * GotoScene selects the scene config and by default asks the server to switch stage.
 */
using SoltaDor;
using msg;
using UnityEngine;

namespace SoltaDor
{
    /// <summary>
    /// 普通场景模块, 打时代过渡场景等
    /// </summary>
    public class PublicSceneModule : SceneBaseModule
    {
        /// <summary>
        /// Set by Init; other code reaches the module through this field.
        /// </summary>
        public static PublicSceneModule Instance;

        //key=Human Id
        protected System.Collections.Generic.Dictionary<long, PlayerTownEntity> m_dictPlayerEntity = new System.Collections.Generic.Dictionary<long, PlayerTownEntity>();
        /// <summary>
        /// Holds humans announced while Enable is false. Enter drains it, Reset and Leave clear it,
        /// and disappear messages prune it.
        /// </summary>
        System.Collections.Generic.List<DStageHuman> m_cachedHuman = new System.Collections.Generic.List<DStageHuman>();

        public override void Init()
        {
            base.Init();
            PublicSceneModule.Instance = this;
            MsgHandler.Reg(msg.MsgDef.SCStageHumanAppear, OnSCStageObjectAppear);
            MsgHandler.Reg(msg.MsgDef.SCStageMove, OnSCStageMove);
            MsgHandler.Reg(msg.MsgDef.SCStageHumanDisappear, OnSCStageObjectDisappear);
        }

        public override void DeInit()
        {
            base.DeInit();
            MsgHandler.UnReg(msg.MsgDef.SCStageHumanAppear, OnSCStageObjectAppear);
            MsgHandler.UnReg(msg.MsgDef.SCStageMove, OnSCStageMove);
            MsgHandler.UnReg(msg.MsgDef.SCStageHumanDisappear, OnSCStageObjectDisappear);
        }

        public override void Reset()
        {
            base.Reset();
            this.m_cachedHuman.Clear();

            this.m_dictPlayerEntity.Clear();
        }

        public void GotoScene(int sceneSn, bool sendSwitch = true)
        {
            // Once m_CurScene is set here, OnSCStageObjectAppear no longer drops humans for lack
            // of a scene.
            m_CurScene = ConfPublicScene.Get(sceneSn);

            if (sendSwitch)
            {
                // The wait popup and switch request go out only when sendSwitch is true; passing
                // false just points m_CurScene at the config.
                PopupManager.ShowWait(true, string.Empty);
                CSStageSwitch csStageSwitch = new CSStageSwitch();
                csStageSwitch.stageSn = sceneSn;
                ConnectAPI.QueuePacket(csStageSwitch);
            }

            // A positive randomRep is copied to the team model; zero or less leaves the previous
            // RepSn as it is.
            if (m_CurScene.randomRep > 0)
            {
                TeamModel.Instance.RepSn = m_CurScene.randomRep;
            }
        }

        public override void Enter()
        {
            base.Enter();
            if (TeamModel.Instance.hasTeam)
            {
                Singleton<PanelManager>.Instance.Open<TeamInfosPanel>(null);        
            }
            else
            {
                Singleton<PanelManager>.Instance.Close<TeamInfosPanel>();
            }

            //打开等待战斗结束断线重连界面
            if (RepModule.Instance.randomRepInfo != null && RepModule.Instance.randomRepInfo.randomRepProduce!=null)
            {
                Singleton<PanelManager>.Instance.Open<WaitFightReconnectPanel>(null);
            }


            //自动离开队伍
            if (TeamModel.Instance.AutoDismissTeam)
            {
                TeamModule.Instance.BreakTeam();
            }

            // Spawns the humans cached while disabled, skipping ids already present and the local
            // player. The cache is then emptied so a later Enter does not replay them.
            for (int i = 0; i < m_cachedHuman.Count;i++ )
            {
                DStageHuman dStageHuman = m_cachedHuman[i];
                if (m_dictPlayerEntity.ContainsKey(dStageHuman.id))
                    continue;
                if (dStageHuman.id != PlayerModel.Instance.humanInfo.id)
                {
                    this.CreateOtherPlayer(dStageHuman, dStageHuman.pos);
                }
            }
            m_cachedHuman.Clear();
        }

        /// <summary>
        /// 当有玩家进入或者自己进入场景，本玩家会收到该消息
        /// </summary>
        private void OnSCStageObjectAppear(object data)
        {
            // While the module is disabled the whole batch is cached unfiltered; duplicates and
            // the local player are filtered out later in Enter.
            SCStageHumanAppear cs = data as SCStageHumanAppear;
            if (!this.Enable)
            {
                this.m_cachedHuman.AddRange(cs.dStageHuman);
                return;
            }

            if (this.m_CurScene == null)
            {
                return;
            }

            for (int i = 0; i < cs.dStageHuman.Count; i++)
            {
                DStageHuman dStageHuman = cs.dStageHuman[i];
                // This check is required because CreateOtherPlayer uses Dictionary.Add, which
                // throws on an id that is already present.
                if (m_dictPlayerEntity.ContainsKey(dStageHuman.id))
                    continue;
                if (dStageHuman.id != PlayerModel.Instance.humanInfo.id)
                {
                    this.CreateOtherPlayer(dStageHuman, dStageHuman.pos);
                }
            }
        }

        private void CreateOtherPlayer(DStageHuman human, DVector2 pos)
        {
            PlayerTownEntity other = new PlayerTownEntity();
            other.ID = human.id;
            other.InitWithStageHuman(human, pos);
            m_dictPlayerEntity.Add(other.ID, other);
        }

        private void OnSCStageMove(object data)
        {
            SCStageMove cs = data as SCStageMove;
            if (cs.id != PlayerModel.Instance.humanInfo.id)
            {
                if (cs.dStageMove.Count == 0)
                {
                    return;
                }
                // Only the last step of the batch is applied; earlier steps are dropped.
                DStageMove lstMove = cs.dStageMove[cs.dStageMove.Count - 1];
                PlayerTownEntity other = null;
                m_dictPlayerEntity.TryGetValue(cs.id, out other);
                if (other != null)
                {
                    Vector3 otherPos = other.Position;
                    // Server coordinates are in hundredths of a unit, so pos (1250, -300) gives x
                    // 12.5 and z -3. The height comes from the ground at that point, not from the
                    // message.
                    otherPos.x = 1f * lstMove.pos.x / 100;
                    otherPos.z = 1f * lstMove.pos.y / 100;
                    otherPos.y = SceneModule.Instance.GetGroundHeight(otherPos.x, otherPos.z);
                    GameLog.JasonCai.Info("lstMove.pos:{" + lstMove.pos.x + "," + lstMove.pos.y + "}");
                    other.SetPosition(otherPos, !lstMove.isStop);
                    // Direction uses the same scale: dir (100, 0) starts movement along (1, 0). A
                    // stop step ends movement instead.
                    if (lstMove.isStop)
                        other.StopMove();
                    else
                        other.StartMove(1f * lstMove.dir.x / 100, 1f * lstMove.dir.y / 100);
                }
            }
        }

        private void OnSCStageObjectDisappear(object data)
        {
            SCStageHumanDisappear cs = data as SCStageHumanDisappear;
            // Each id is also removed from the cache, so a human who appears and leaves while the
            // module is disabled is never spawned. Ids with no entity are ignored.
            for (int i = 0; i < cs.id.Count; i++)
            {
                long id = cs.id[i];
                this.m_cachedHuman.RemoveAll(h => h.id == id);
                if (id != PlayerModel.Instance.humanInfo.id)
                {
                    PlayerTownEntity other = null;
                    m_dictPlayerEntity.TryGetValue(id, out other);
                    if (other != null)
                    {
                        other.DeInit();
                        m_dictPlayerEntity.Remove(id);
                    }
                }
            }
        }

        public override void Update()
        {
            base.Update();

            // Every entity except m_Player is stepped with the frame's delta time.
            foreach (var kv in m_dictPlayerEntity)
            {
                if (kv.Value != m_Player)
                {
                    kv.Value.Update(Time.deltaTime);
                }
            }
        }

        public override void Leave()
        {
            base.Leave();
            // Entities are DeInit'd before the dictionary and cache are cleared, so none carry
            // over into the next scene.
            foreach (PlayerTownEntity other in m_dictPlayerEntity.Values)
            {
                other.DeInit();
            }
            m_dictPlayerEntity.Clear();
            this.m_cachedHuman.Clear();
        }
    }
}
