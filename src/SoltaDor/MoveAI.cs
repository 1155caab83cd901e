/*
 * Picks one movement pattern for an AI unit from the groups its owner allows, applies that
 * pattern's buffs, and then steers the unit on throttled updates until a time, distance or stuck
 * condition ends the action. OnExecute chooses the group through GetMoveAI and hands off to
 * StartMove, which records the start position and time that every pattern measures against.
 * OnUpdate dispatches on the group's type to Idle, KeepCloseTo, KeepDist, Backoff or QuickCloseTo,
 * and each of these reads its own meaning of the values array. OnStop removes the buffs collected
 * in m_buffs, tying them to the run of the action.
 */
using System.Collections.Generic;
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion.Design;

namespace SoltaDor
{
    public class MoveAI : ActionTask<AIOwner>
    {
        /// <summary>
        /// Unit the pattern moves toward, away from or around; a null value ends the action at once
        /// in OnExecute.
        /// </summary>
        [BlackboardOnly]
        public BBParameter<UnitObject> m_target;

        /// <summary>
        /// Group chosen for the current run; its type selects the pattern and its values hold that
        /// pattern's limits.
        /// </summary>
        AIMoveGroupData m_cfgMove;
        /// <summary>
        /// Position when the run started, used by the distance-from-start limits of KeepCloseTo and
        /// Backoff and by the no-progress check of QuickCloseTo.
        /// </summary>
        MnVector3 m_startPos;
        MnVector3 m_prePos;
        MnVector3 m_moveTargetPos;
        /// <summary>
        /// Target position at the previous pattern tick, so a running Move is reissued only when
        /// that position changes.
        /// </summary>
        MnVector3 m_preMoveTargetPos;
        long m_startTime;
        /// <summary>
        /// Time of the last handled update, used to run pattern logic at most once every 100 time
        /// units.
        /// </summary>
        long m_preTime;
        /// <summary>
        /// Consecutive throttled updates in which the unit stayed on the same spot.
        /// </summary>
        int m_standCount;

        /// <summary>
        /// Buffs added for this run, kept so OnStop can remove the same instances.
        /// </summary>
        List<UnitBuff> m_buffs = new List<UnitBuff>();

        protected override string info
        {
            get
            {
                return "行为AI";
            }
        }

        protected override void OnExecute()
        {
            base.OnExecute();

            if(agent.m_unitObj == null || m_target.value == null)
            {
                EndAction(true);
                return;
            }

            List<AIMoveGroupData> lstCanMoveGrps = agent.GetCanUseMoveAIGroup();
            if(lstCanMoveGrps == null || lstCanMoveGrps.Count == 0)
            {
                GameLog.AI.Info("没有可以执行的行为AI!!");
                EndAction(true);
                return;
            }

            m_cfgMove = GetMoveAI(lstCanMoveGrps);
            if(m_cfgMove == null)
            {
                GameLog.AI.Info("没有可以执行的行为AI组!!");
                EndAction(true);
                return;
            }

            agent.UseMoveAi(m_cfgMove.sn);
            agent.UseMoveAiGroup(m_cfgMove.sn);

            GameLog.AI.Info("抽中行为AI组：{0}", m_cfgMove.sn);

            StartMove();
        }

        private void StartMove()
        {
            m_startPos = agent.m_unitObj.transform.Position;
            m_startTime = m_preTime = StageObject.Instance.CurTime;
            // Resetting the throttle time to zero lets the OnUpdate call at the end of StartMove
            // run its pattern at once, provided the current time is above 100.
            m_preTime = 0;

            // Cleared so OnStop removes only the buffs from this run, not from an earlier one.
            m_buffs.Clear();
            for(int i = 0; i < m_cfgMove.buffSn.Length; ++i)
            {
                UnitBuff buff = UnitBuffProxy.AddBuff(agent.m_unitObj, m_cfgMove.buffSn[i]);
                GameLog.AI.Info("行为AI组：{0},添加BUFF:{1}", m_cfgMove.sn, m_cfgMove.buffSn[i]);
                m_buffs.Add(buff);
            }

            m_standCount = 0;

            OnUpdate();
        }

        /// <summary>
        /// Chases the target: values[0] is the largest distance allowed from the start point,
        /// optional values[1] a stop distance, and optional values[2] a time limit that defaults to
        /// 5000.
        /// </summary>
        private void KeepCloseTo()
        {
            if(m_cfgMove.values.Length < 1)
            {
                EndAction(true);
                return;
            }

            m_moveTargetPos = m_target.value.transform.Position;

            MnVector3 curPos = agent.m_unitObj.transform.Position;
            MnVector3 deltaPos1 = m_startPos - curPos;
            MnDouble dist1 = deltaPos1.magnitude;

            MnVector3 deltaPos2 = m_moveTargetPos - curPos;
            MnDouble dist2 = deltaPos2.magnitude;

            // The unit stops within both radii plus 50 of the target, or within tmpMinDist; for
            // radii 100 and 80 that floor is 230. Since tmpMinDist defaults to minDist, the second
            // test only matters when values[1] is larger.
            MnDouble minDist = agent.m_unitObj.Radius + m_target.value.Radius + 50;
            MnDouble maxDist = m_cfgMove.values[0];
            MnDouble tmpMinDist = minDist;
            if(m_cfgMove.values.Length > 1)
            {
                tmpMinDist = m_cfgMove.values[1];
            }
            int duration = 5000;
            if(m_cfgMove.values.Length > 2)
            {
                duration = m_cfgMove.values[2];
            }
            // Ends the run when time is up, when the unit has strayed maxDist from where it
            // started, or when it is close enough to the target; StopMove keeps it from carrying
            // on along the last path.
            if(StageObject.Instance.CurTime - m_startTime >= duration || 
                dist1 >= maxDist || dist2 <= minDist || dist2 <= tmpMinDist)
            {
                agent.m_unitObj.StopMove();
                EndAction(true);
                return;
            }

            // A new Move is issued only when the unit is idle or the target has shifted since the
            // last tick, so an unchanged path is not requested again on every update.
            if(!agent.m_unitObj.IsMoving)
            {
                agent.m_unitObj.Move(m_moveTargetPos);
            }
            else if(m_preMoveTargetPos != m_moveTargetPos)
            {
                agent.m_unitObj.Move(m_moveTargetPos);
            }

            m_preMoveTargetPos = m_moveTargetPos;
        }

        /// <summary>
        /// Holds the unit in a band around the target: values[0] is the wanted distance, values[1]
        /// the time limit, and optional values[2] the half-width of the band, 0 by default.
        /// </summary>
        private void KeepDist()
        {
            if(m_cfgMove.values.Length < 2)
            {
                GameLog.AI.Error("行为AI组：{0},参数数组长度低于2", m_cfgMove.sn);
                EndAction(true);
                return;
            }

            int dist = m_cfgMove.values[0];
            int duration = m_cfgMove.values[1];
            int range = m_cfgMove.values.Length > 2 ? m_cfgMove.values[2] : 0;
            if(StageObject.Instance.CurTime - m_startTime >= duration)
            {
                EndAction(true);
                return;
            }

            MnVector3 targetPos = m_target.value.transform.Position;
            MnVector3 curPos = agent.m_unitObj.transform.Position;
            MnVector3 dir = default(MnVector3);
            MnDouble curDist = (targetPos - curPos).magnitude;
            MnDouble moveDist = 0;
            // With dist 500 and range 100, a unit 800 away moves 400 toward the target and lands
            // at 400, the inner edge; a unit 300 away moves 300 outward and lands at 600, the
            // outer edge; between 400 and 600 no move is issued.
            if(curDist > dist + range)
            {
                dir = (targetPos - curPos).normalized;
                moveDist = curDist - (dist - range);
            }
            else if(curDist < dist - range)
            {
                dir = (curPos - targetPos).normalized;
                moveDist = (dist + range) - curDist;
            }
            else
            {
                return;
            }

            targetPos = curPos + dir * moveDist;

            // If the computed point is refused, the unit is sent toward the target's own position
            // instead.
            bool isSuc = agent.m_unitObj.Move(targetPos);
            if(!isSuc)
            {
                agent.m_unitObj.Move(m_target.value.transform.Position);
            }
        }

        /// <summary>
        /// Moves the unit away from the target: values[0] is the largest distance allowed from the
        /// start point, and optional values[1] is the time limit, 5000 by default.
        /// </summary>
        private void Backoff()
        {
            if(m_cfgMove.values.Length < 1)
            {
                EndAction(true);
                return;
            }

            m_moveTargetPos = m_target.value.transform.Position;
            MnVector3 targetPos = m_moveTargetPos;

            MnVector3 curPos = agent.m_unitObj.transform.Position;
            MnVector3 deltaPos = m_startPos - curPos;
            MnDouble dist = deltaPos.magnitude;

            MnDouble maxDist = m_cfgMove.values[0];
            int duration = 5000;
            if(m_cfgMove.values.Length > 1)
            {
                duration = m_cfgMove.values[1];
            }
            if(StageObject.Instance.CurTime - m_startTime >= duration || dist >= maxDist)
            {
                EndAction(true);
                return;
            }

            // The direction points from the target to the unit, and
            // StageHelper.GetCanMovedPosition turns it into a point the unit can reach from where
            // it stands.
            MnVector3 dir = (curPos - targetPos).normalized;

            targetPos = StageHelper.GetCanMovedPosition(curPos, dir);

            // The check compares the target unit's position with the last tick's, not the flee
            // point, so the flee point is requested again only when the unit is idle or the target
            // has moved.
            if(!agent.m_unitObj.IsMoving)
            {
                agent.m_unitObj.Move(targetPos);
            }
            else if(m_preMoveTargetPos != m_moveTargetPos)
            {
                agent.m_unitObj.Move(targetPos);
            }

            m_preMoveTargetPos = m_moveTargetPos;
        }

        /// <summary>
        /// Rushes at the target with values[0] as the time limit; it has no distance-based stop, so
        /// it ends on time, on never leaving the start point, or through the stuck check in
        /// OnUpdate.
        /// </summary>
        private void QuickCloseTo()
        {
            if(m_cfgMove.values.Length == 0)
            {
                EndAction(true);
                return;
            }

            int duration = m_cfgMove.values[0];
            if(StageObject.Instance.CurTime - m_startTime >= duration)
            {
                EndAction(true);
                return;
            }

            m_moveTargetPos = m_target.value.transform.Position;
            MnVector3 curPos = agent.m_unitObj.transform.Position;
            MnVector3 deltaPos = m_startPos - curPos;
            MnDouble dist = deltaPos.magnitude;

            // After the first tick, a unit still at its start point has not moved and the action
            // ends.
            if(dist <= 0 && StageObject.Instance.CurTime > m_startTime)
            {
                EndAction(true);
                return;
            }

            if(!agent.m_unitObj.IsMoving)
            {
                agent.m_unitObj.Move(m_moveTargetPos);
            }
            else if(m_preMoveTargetPos != m_moveTargetPos)
            {
                agent.m_unitObj.Move(m_moveTargetPos);
            }

            m_preMoveTargetPos = m_moveTargetPos;
        }

        /// <summary>
        /// Keeps only the groups that share the highest priority, then draws one by their prob
        /// weights. Because maxPriority starts at 0, groups with negative priority are never kept,
        /// and if none are kept the method returns null. A single kept group is returned whatever
        /// its weight. With priorities 2, 2, 1 and probs 30, 70, 50, the first two are kept for a
        /// total of 100; a draw below 30 picks the first, and 30 to 99 picks the second.
        /// </summary>
        private AIMoveGroupData GetMoveAI(List<AIMoveGroupData> lstCanUsedMoves)
        {
            int maxPriority = 0;
            int totalWeight = 0;
            List<AIMoveGroupData> lstMainAIGroup = new List<AIMoveGroupData>();
            for(int i = 0; i < lstCanUsedMoves.Count; ++i)
            {
                AIMoveGroupData move = lstCanUsedMoves[i];
                if(move.priority > maxPriority)
                {
                    maxPriority = move.priority;
                    lstMainAIGroup.Clear();
                    lstMainAIGroup.Add(move);
                    totalWeight = move.prob;
                }
                else if(move.priority == maxPriority)
                {
                    lstMainAIGroup.Add(move);
                    totalWeight += move.prob;
                }
            }

            if(lstMainAIGroup.Count == 1)
            {
                return lstMainAIGroup[0];
            }

            if(totalWeight <= 0)
            {
                return null;
            }
            // NextInt(total) stays below total, so the draw falls within one group's weight.
            int randomValue = Singleton<StageRandom>.Instance.NextInt(totalWeight);
            int tmpValue = 0;
            for(int i = 0; i < lstMainAIGroup.Count; ++i)
            {
                AIMoveGroupData move = lstMainAIGroup[i];
                tmpValue += move.prob;
                if(randomValue < tmpValue)
                {
                    return move;
                }
            }

            return null;
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Updates within 100 time units of the last handled one are skipped, so the stuck
            // count below counts throttled ticks rather than frames.
            if(StageObject.Instance.CurTime - m_preTime <= 100)
            {
                return;
            }
            m_preTime = StageObject.Instance.CurTime;

            MnVector3 curPos = agent.m_unitObj.transform.Position;
            // A moving pattern that stays on the same spot for three throttled ticks is treated as
            // stuck and ends; the idle and hold-distance types are exempt.
            if(m_cfgMove.type != 0 && m_cfgMove.type != 2 && curPos == m_prePos)
            {
                m_standCount++;
                if(m_standCount >= 3)
                {
                    agent.m_unitObj.StopMove();
                    EndAction(true);
                    return;
                }
            }
            else
            {
                // Outside a stall, the count restarts and m_prePos follows the unit.
                m_standCount = 0;
                m_prePos = curPos;
            }

            // Types outside 0 to 4 run no pattern and end only through the stuck check once the
            // unit stays put.
            if(m_cfgMove.type == 0)
            {
                Idle();
            }
            else if(m_cfgMove.type == 1)
            {
                KeepCloseTo();
            }
            else if(m_cfgMove.type == 2)
            {
                KeepDist();
            }
            else if(m_cfgMove.type == 3)
            {
                Backoff();
            }
            else if (m_cfgMove.type == 4)
            {
                QuickCloseTo();
            }
        }

        /// <summary>
        /// Waits without moving until values[0] time has passed since the run started.
        /// </summary>
        private void Idle()
        {
            int duration = m_cfgMove.values[0];
            if(StageObject.Instance.CurTime - m_startTime >= duration)
            {
                EndAction(true);
            }
        }

        /// <summary>
        /// Removes the buffs that StartMove added for this run.
        /// </summary>
        protected override void OnStop()
        {
            base.OnStop();

            for(int i = 0; i < m_buffs.Count; ++i)
            {
                UnitBuffProxy.RemoveBuff(agent.m_unitObj, m_buffs[i]);
            }
        }
    }
}
