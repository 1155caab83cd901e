/*
 * Collects the local player's input actions into a pending list and turns them into battle frames.
 * Input methods append DAction entries, and most action kinds are merged so that only one of that
 * kind is pending at a time. BuildFrame drains the list into a frame holding one player entry,
 * with index -1. In a multi-player battle, Update sends any pending actions to the server on every
 * tick through ConnectAPI. Otherwise it feeds frames into BattleFrameModule on a fixed 30 ms
 * clock, which Start resets. Stop clears the list and disables the module.
 */
namespace SoltaDor
{
    using System.Collections.Generic;
    using UnityEngine;
    using msg;

    public class SimulateFrameModule : BaseModule
    {
        public static SimulateFrameModule Instance;

        /// <summary>
        /// Frame period in milliseconds. Update compares it against Time.time scaled to
        /// milliseconds.
        /// </summary>
        private const int FrameLength = 30;

        /// <summary>
        /// Due time, in milliseconds, of the next offline frame. Only Start resets it, and only
        /// Update's offline branch advances it.
        /// </summary>
        private long m_nextUpdateTime = FrameLength;
        /// <summary>
        /// Actions gathered since the last frame was built. BuildFrame empties this list.
        /// </summary>
        private List<DAction> m_actions = new List<DAction>();

        public override void Init()
        {
            base.Init();
            Instance = this;
        }

        /// <summary>
        /// 开始模拟帧
        /// </summary>
        public void Start()
        {
            // Schedules the first frame one period from now. For example, at Time.time 2.5 s the
            // first frame is due at 2530 ms.
            m_nextUpdateTime = (long)(Time.time * 1000) + FrameLength;
            // The frame module's period is overridden with this clock only when the player has no
            // team.
            if (!TeamModel.Instance.hasTeam)
            {
                BattleFrameModule.Instance.FrameLength = FrameLength;
            }
            ClearData();
            this.Enable = true;
        }

        /// <summary>
        /// 停止模拟帧
        /// </summary>
        public void Stop()
        {
            ClearData();
            this.Enable = false;
        }

        public override void Update()
        {
            base.Update();

            // The network branch keeps no local clock. Whatever was queued since the last tick is
            // uploaded right away.
            if (BattleLogicModule.Instance.IsMultiplePlayerBattle())
            {
                if(m_actions.Count > 0)
                {
                    BattleFrame frame = BuildFrame();
                    if (frame.playerDatas.Count > 0)
                    {
                        if(frame.playerDatas[0].actions.Count == 0)
                        {
                            return;
                        }
                        CSUploadAction request = new CSUploadAction();
                        // Only the first player entry is sent; BuildFrame always adds exactly one.
                        request.frame = frame.playerDatas[0];
                        ConnectAPI.QueuePacket(request);
                    }
                }
            }
            else
            {
                long time = (long)(Time.time * 1000);
                // Catch-up loop that builds one frame for each elapsed period. For example, with
                // the next frame due at 1000 and time 1065, frames are built at 1000, 1030 and
                // 1060, and the next one becomes due at 1090. Only the first of these carries
                // actions, because BuildFrame clears the list.
                while (time >= m_nextUpdateTime)
                {
                    BattleFrame frame = BuildFrame();
                    BattleFrameModule.Instance.AddFrame(frame);
                    m_nextUpdateTime += FrameLength;
                }
            }
        }

        private void ClearData()
        {
            m_actions.Clear();
        }

        /// <summary>
        /// 增加移动起始帧数据
        /// </summary>
        public void MoveStart(int x, int z)
        {
            bool isFind = false;
            // Walks backwards so that RemoveAt does not skip entries. Any pending MoveEnd is
            // dropped, and an existing MoveStart takes the new coordinates instead of a second one
            // being added.
            for (int i = m_actions.Count - 1; i >= 0; --i)
            {
                var action = m_actions[i];
                if (action.type == (int)PlayerActionType.MoveStart)
                {
                    action.param[0] = x;
                    action.param[1] = z;
                    isFind = true;
                }
                else if (action.type == (int)PlayerActionType.MoveEnd)
                {
                    m_actions.RemoveAt(i);
                }
            }

            if (!isFind)
            {
                DAction action = new DAction();
                action.type = (int)PlayerActionType.MoveStart;
                action.param.Add(x);
                action.param.Add(z);
                m_actions.Add(action);
            }
        }

        /// <summary>
        /// Relive, LeaveTeam and Leave are not merged; each call adds a new entry.
        /// </summary>
        public void Relive()
        {
            DAction action = new DAction();
            action.type = (int)PlayerActionType.Relive;
            m_actions.Add(action);
        }

        public void LeaveTeam()
        {
            DAction action = new DAction();
            action.type = (int)PlayerActionType.LeaveTeam;
            m_actions.Add(action);
        }

        public void Leave()
        {
            DAction action = new DAction();
            action.type = (int)PlayerActionType.Leave;
            m_actions.Add(action);
        }

        /// <summary>
        /// 增加移动结束帧数据
        /// </summary>
        public void MoveEnd()
        {
            bool isFind = false;
            // Mirrors MoveStart: pending MoveStart entries are removed, and a MoveEnd is added
            // only if none is pending. After either call, the list holds only one kind of move
            // action.
            for (int i = m_actions.Count - 1; i >= 0; --i)
            {
                var action = m_actions[i];
                if (action.type == (int)PlayerActionType.MoveEnd)
                {
                    isFind = true;
                }
                else if (action.type == (int)PlayerActionType.MoveStart)
                {
                    m_actions.RemoveAt(i);
                }
            }

            if (!isFind)
            {
                DAction action = new DAction();
                action.type = (int)PlayerActionType.MoveEnd;
                m_actions.Add(action);
            }
        }

        /// <summary>
        /// 增加释放技能帧数据
        /// </summary>
        public void UseSkill(int skillSn, int x, int z, int targetId)
        {
            // The first skill request within a frame wins. Later calls are ignored until
            // BuildFrame drains the list.
            for (int i = 0; i < m_actions.Count; ++i)
            {
                var action = m_actions[i];
                if (action.type == (int)PlayerActionType.Skill)
                {
                    return;
                }
            }

            DAction actionNew = new DAction();
            actionNew.type = (int)PlayerActionType.Skill;
            actionNew.param.Add(skillSn);
            actionNew.param.Add(x);
            actionNew.param.Add(z);
            actionNew.param.Add(targetId);
            m_actions.Add(actionNew);
        }

        /// <summary>
        /// 更换武器
        /// </summary>
        public void ChangeWeapon(int index)
        {
            // The first weapon index queued in a frame is kept, and later ones are ignored.
            for (int i = 0; i < m_actions.Count; ++i)
            {
                var action = m_actions[i];
                if (action.type == (int)PlayerActionType.ChangeWeapon)
                {
                    return;
                }
            }

            DAction actionNew = new DAction();
            actionNew.type = (int)PlayerActionType.ChangeWeapon;
            actionNew.param.Add(index);
            m_actions.Add(actionNew);
        }

        /// <summary>
        /// 恢复血量
        /// </summary>
        public void HealthRecover()
        {
            // At most one HealthRecover is pending per frame. OpenWidget, Mount and Dismount below
            // follow the same rule.
            if (m_actions.Exists(t => { return t.type == (int)PlayerActionType.HealthRecover; }))
            {
                return;
            }

            m_actions.Add(new DAction { type = (int)PlayerActionType.HealthRecover });
        }

        /// <summary>
        /// 增加打开界面帧数据
        /// </summary>
        public void OpenWidget(int widgetId)
        {
            if (m_actions.Exists(t => { return t.type == (int)PlayerActionType.OpenWidget; }))
            {
                return;
            }

            DAction action = new DAction();
            action.type = (int)PlayerActionType.OpenWidget;
            action.param.Add(widgetId);
            m_actions.Add(action);
        }

        /// <summary>
        /// 上坐骑
        /// </summary>
        public void Mount()
        {
            if (m_actions.Exists(t => { return t.type == (int)PlayerActionType.Mount; }))
            {
                return;
            }

            m_actions.Add(new DAction { type = (int)PlayerActionType.Mount });
        }

        /// <summary>
        /// 下坐骑
        /// </summary>
        public void Dismount()
        {
            if (m_actions.Exists(t => { return t.type == (int)PlayerActionType.Dismount; }))
            {
                return;
            }

            m_actions.Add(new DAction { type = (int)PlayerActionType.Dismount });
        }

        private BattleFrame BuildFrame()
        {
            BattleFrame frame = new BattleFrame();   
            // Packages the pending actions under the player's battle id. The list is cleared
            // afterwards, so each action goes out in one frame only.
            DFrame playerData = new DFrame { battleID = PlayerModel.Instance.BattleID };
            playerData.actions.AddRange(m_actions);
            frame.playerDatas.Add(playerData);
            m_actions.Clear();
            frame.frameIndex = -1; //临时帧编号设置为-1
            return frame;
        }
    }
}
