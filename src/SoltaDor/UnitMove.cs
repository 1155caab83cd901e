/*
 * Moves a unit each tick in one of three ways: navigating along waypoints toward a target, an
 * uncontrolled slide in a fixed direction for a fixed time, and pushing apart from units it
 * overlaps. Init must bind the UnitObject before anything else, and Update is then called with
 * elapsed milliseconds. While an uncontrolled slide runs, Update does nothing else; otherwise it
 * refreshes the collider list and push forces before stepping toward the next waypoint.
 * CheckCollision and UpdateCollisionList add and remove colliders on both units of a pair. Every
 * position write goes through SetPosition, which corrects height and broadcasts UNIT_MOVING.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace SoltaDor
{
    public class UnitMove
    {
        public UnitMove()
        {
        }

        /// <summary>
        /// Every other method dereferences m_unitObj, so this must run first.
        /// </summary>
        public void Init(UnitObject unitObj)
        {
            m_unitObj = unitObj;
        }

        /// <summary>
        /// Probes up to 1000 units along dir; if no progress is possible it returns false without
        /// touching any state.
        /// </summary>
        public bool MoveDir(MnVector3 dir, bool faceTarget)
        {
            var curPosition = m_unitObj.transform.Position;
            var position = StageHelper.GetCanMovedPosition(curPosition, dir, 1000);
            if (position == curPosition)
            {
                return false;
            }
            m_moveDir = dir;
            this.Move(position, faceTarget);
            // Set after Move because Move clears m_moveByDir; this flag makes OnMoveEnd chain
            // another MoveDir in the same direction when the point is reached.
            m_moveByDir = true;
            return true;
        }

        /// <summary>
        /// Returns true when a move starts or the same target is already being followed. If the
        /// unit already stands on the target or navigation yields no waypoints, it returns the
        /// current m_isMoving unchanged, though m_targetPos and m_faceTarget have already been
        /// overwritten.
        /// </summary>
        public bool Move(MnVector3 tarPos, bool faceTarget)
        {
            if (m_isMoving && m_targetPos == tarPos)
                return m_isMoving;

            m_moveByDir = false;
            m_targetPos = tarPos;
            // Target and current position are compared with y set to 0, so height differences
            // never count as distance.
            m_targetPos.y = 0;
            m_faceTarget = faceTarget;
            var curPosition = m_unitObj.transform.Position;
            curPosition.y = 0;

            if (curPosition == m_targetPos)
                return m_isMoving;

            //计算路点
            m_waypoints = StageHelper.GetNavWaypoints(curPosition, m_targetPos);
            if (m_waypoints.Length == 0)
                return m_isMoving;

            m_waypointIndex = 0;
            m_nextNavPos = m_waypoints[m_waypointIndex];

            // In the MoveAttack state the unit does not turn toward the waypoint, and this masked
            // flag is also what OnMoveDirChange broadcasts.
            faceTarget &= !m_unitObj.State.HasState(UnitStateKey.MoveAttack);
            if (faceTarget)
            {
                m_unitObj.transform.SetFaceTarget(m_nextNavPos, true);
            }

            m_isMoving = true;
            m_unitObj.OnMoveStart();
            Messenger<long>.Broadcast((int)GameEvent.UNIT_MOVE_START, m_unitObj.ID);
            this.OnMoveDirChange(faceTarget);
            return true;
        }

        //不受控移动
        public bool Move(MnVector3 dir, MnDouble dist, int time, MnDouble simulationSpeed, bool ignoreCollision)
        {
            // A navigated move is ended first. m_isMoving is not set here, so IsMoving stays false
            // during the slide.
            if (IsMoving)
            {
                OnStop();
            }

            // A negative distance slides the other way: dir -1 with dist -300 becomes dir 1 with
            // dist 300.
            if (dist < 0)
            {
                dir *= -1;
                dist *= -1;
            }

            dir.Normalize();
            var finalDist = StageHelper.GetCanReachedDistance(m_unitObj.transform.Position, dir, dist);
            // Slides shorter than 20 reachable units are rejected and nothing changes.
            if (finalDist < 20)
                return false;

            m_notCtrlMoveDir = dir;
            // Speed is in units per second, because time is in milliseconds: dist 300 over time
            // 600 gives 500.
            m_notCtrlMoveSpeed = ((dist * 1000) / time).Round(2);
            // Duration covers only the reachable part: finalDist 200 at speed 500 gives 400 ms.
            m_notCtrlMoveTime = (int)((finalDist / m_notCtrlMoveSpeed) * 1000);
            m_simulationSpeedNotCtrl = simulationSpeed;
            m_notCtrlMoveIgnoreCollision = ignoreCollision;
            m_isNotCtrlMove = true;
            return true;
        }

        public void Stop()
        {
            this.OnStop();
        }

        public bool IsMoving
        {
            get
            { 
                return m_isMoving; 
            }
        }

        /// <summary>
        /// deltaTime is in milliseconds. An uncontrolled slide pre-empts collider and push updates
        /// for the whole tick.
        /// </summary>
        public void Update(int deltaTime)
        {
            if (m_isNotCtrlMove)
            {
                this.UpdateNotCtrlMove(deltaTime);
                return;
            }

            this.UpdateCollisionList(deltaTime);
            this.UpdatePushForce(deltaTime);

            if (!m_isMoving)
                return;

            var position = m_unitObj.transform.Position;
            position.y = 0;
            var toTarget = m_nextNavPos - position;
            var distToTarget = toTarget.magnitude;
            toTarget.Normalize();

            //到达路点
            var distFrame = (MnDouble)System.Math.Min((double)distToTarget, m_unitObj.MoveSpeed * deltaTime / 1000);
            var arrivedpoint = distFrame >= distToTarget;

            // The movable position takes the tracked colliders into account. If the unit cannot
            // move at all, the else branch ends the move.
            var newPosition = StageHelper.GetUnitCanMovePosition(m_unitObj, toTarget, distFrame, m_colliderList);
            if (newPosition != position)
            {
                GameLog.Fight.Info("UnitMove::Update ID:{0} pos:{1},{2}", m_unitObj.ID, newPosition.x, newPosition.z);
                this.SetPosition(newPosition);

                if (arrivedpoint)
                {
                    m_waypointIndex++;
                    // The move ends on the final target or once the waypoints run out; otherwise
                    // the unit re-faces the next waypoint.
                    if (m_nextNavPos == m_targetPos || m_waypointIndex >= m_waypoints.Length)
                    {
                        this.OnMoveEnd();
                    }
                    else
                    {
                        m_nextNavPos = m_waypoints[m_waypointIndex];
                        this.RestoreForward();
                    }
                }
            }
            else
            {
                this.OnMoveEnd();
            }
        }
        //修改逻辑坐标
        private void SetPosition(MnVector3 pos)
        {
            // Every logical position change funnels through here, so listeners on UNIT_MOVING see
            // each step.
            pos = StageHelper.CorrectPositionHeight(pos);
            m_unitObj.transform.Position = pos;
            Messenger<long, MnVector3>.Broadcast((int)GameEvent.UNIT_MOVING, m_unitObj.ID, pos);
        }

        private void OnMoveEnd()
        {
            // A direction move keeps re-probing the same direction and stops only when MoveDir
            // cannot advance; a plain target move stops at once.
            if (!m_moveByDir || !this.MoveDir(m_moveDir, m_faceTarget))
            {
                this.OnStop();
            }
        }

        public void OnMoveDirChange(bool faceTarget, bool restartAnim = false)
        {
            // The direction uses the full position including y, unlike Move, which flattens both
            // points.
            var dir = m_nextNavPos - m_unitObj.transform.Position;
            Messenger<long, bool, MnVector3, bool>.Broadcast((int)GameEvent.UNIT_MOVE_DIR_CHANGE, m_unitObj.ID, faceTarget, dir, restartAnim);
        }

        public void RestoreForward(bool restartAnim = false)
        {
            // The unit re-faces only when facing was requested and it is not in the MoveAttack
            // state.
            if (m_faceTarget && !m_unitObj.State.HasState(UnitStateKey.MoveAttack))
            {
                m_unitObj.transform.SetFaceTarget(m_nextNavPos, true);
                this.OnMoveDirChange(m_faceTarget, restartAnim);
            }
        }

        private void OnStop()
        {
            // Clearing m_moveByDir prevents OnMoveEnd from chaining. An active slide and pending
            // push forces are left as they are.
            m_isMoving = false;
            m_moveByDir = false;
            m_unitObj.OnMoveStop();
            Messenger<long>.Broadcast((int)GameEvent.UNIT_MOVE_STOP, m_unitObj.ID);
        }

        private void UpdateNotCtrlMove(int deltaTime)
        {
            // Elapsed time is scaled by the slide's simulation speed (40 ms at 1.5 becomes 60),
            // then clamped to the remaining time so the last step does not overshoot.
            deltaTime = (int)(deltaTime * m_simulationSpeedNotCtrl);
            if (m_notCtrlMoveTime < deltaTime)
            {
                deltaTime = m_notCtrlMoveTime;
            }
            var toPos = m_unitObj.transform.Position;
            toPos += m_notCtrlMoveDir * m_notCtrlMoveSpeed * deltaTime / 1000;
            // A blocked step ends the slide without moving the unit.
            if (!StageHelper.UnitCanMoveToTarget(m_unitObj, toPos, m_notCtrlMoveIgnoreCollision))
            {
                this.StopNotCtrlMove();
                return;
            }
            GameLog.Fight.Info("UnitMove::UpdateNotCtrlMove ID:{0} pos:{1},{2}", m_unitObj.ID, toPos.x, toPos.z);
            this.SetPosition(toPos);
            m_notCtrlMoveTime -= deltaTime;
            if (m_notCtrlMoveTime <= 0)
            {
                this.StopNotCtrlMove();
            }
        }

        public void CheckCollision()
        {
            // Each unit currently overlapping becomes a collider on both sides, so both units
            // later push each other.
            var list = StageHelper.GetCollideUnitObjects(m_unitObj, SkillFriendType.All, false, false);
            for (int i = 0; i < list.Count; i++)
            {
                var obj = list[i];
                this.AddCollider(obj);
                obj.GetUnitMove().AddCollider(m_unitObj);
            }
        }

        public void StopNotCtrlMove()
        {
            if (!m_isNotCtrlMove)
                return;

            m_isNotCtrlMove = false;
            m_unitObj.OnNotCtrlMoveStop();

            // After a slide ends, new overlaps are picked up so the units separate through push
            // forces.
            this.CheckCollision();
        }

        public void AddCollider(UnitObject obj)
        {
            if (!m_colliderList.Contains(obj))
            {
                m_colliderList.Add(obj);
            }
        }

        public void RemoveCollider(UnitObject obj)
        {
            m_colliderList.Remove(obj);
        }

        /// <summary>
        /// The check runs at most once every 500 ms while the list is non-empty; the interval
        /// starts at 0, so the first check is immediate. Pairs still colliding renew their push
        /// force, and separated pairs are removed from both units.
        /// </summary>
        void UpdateCollisionList(int deltaTime)
        {
            if (m_colliderList.Count == 0)
            {
                return;
            }

            m_updateColliderInterval -= deltaTime;
            if (m_updateColliderInterval > 0)
            {
                return;
            }
            m_updateColliderInterval = 500;
            List<UnitObject> removeList = null;
            foreach (var target in m_colliderList)
            {
                if (CollisionHelper.IsTwoWorldObjectCollide(m_unitObj, target, false))
                {
                    AddPushForce(target);
                    continue;
                }

                // Removal is deferred because m_colliderList cannot change while it is being
                // enumerated.
                if (removeList == null)
                {
                    removeList = new List<UnitObject>();
                }
                removeList.Add(target);
            }

            if (removeList != null)
            {
                foreach (var target in removeList)
                {
                    m_colliderList.Remove(target);
                    target.GetUnitMove().RemoveCollider(m_unitObj);
                }
            }
        }

        public void AddPushForce(UnitObject unitObj)
        {
            // The force points from the other unit toward this one and is scaled by the other
            // unit's mass. This unit receives it and the other receives the opposite.
            var force = m_unitObj.transform.Position - unitObj.transform.Position;
            force.Normalize();
            force *= unitObj.Mass;
            AddPushForce(unitObj, force);
            unitObj.GetUnitMove().AddPushForce(m_unitObj, -1 * force);
        }

        void AddPushForce(UnitObject unitObj, MnVector3 force)
        {
            // CanPushed tests the receiving unit (m_unitObj), not the argument, so each side
            // decides for itself.
            if (!CanPushed(unitObj))
                return;

            PushForceInfo pushInfo;
            if (!m_pushForceDict.TryGetValue(unitObj, out pushInfo))
            {
                pushInfo = new PushForceInfo();
                m_pushForceDict[unitObj] = pushInfo;
            }
            // Entries are keyed by the source unit. A newer force from the same source replaces
            // the old one and resets its lifetime to m_pushForceKeepTime.
            pushInfo.force = force;
            pushInfo.time = m_pushForceKeepTime;
        }

        bool CanPushed(UnitObject unitObj)
        {
            // Players, static, dead or inactive units, and Boss monsters are never pushed.
            if (m_unitObj is PlayerObject)
                return false;
            if (m_unitObj.IsStatic || m_unitObj.IsDead || !m_unitObj.IsActive)
                return false;
            if (m_unitObj is MonsterObject)
            {
                var type = (MonsterType)(m_unitObj as MonsterObject).CfgMonster.type;
                if (type == MonsterType.Boss)
                    return false;
            }
            return true;
        }

        void UpdatePushForce(int deltaTime)
        {
            var sumPushForce = new MnVector3();

            if (m_pushForceDict.Count == 0)
            {
                return;
            }

            var removeList = new List<UnitObject>();
            foreach (var kv in m_pushForceDict)
            {
                // Forces that expire on this tick are still summed once before they are removed.
                kv.Value.time -= deltaTime;
                if (kv.Value.time <= 0)
                {
                    removeList.Add(kv.Key);
                }

                sumPushForce += kv.Value.force;
            }
            if (removeList.Count > 0)
            {
                foreach (var target in removeList)
                {
                    m_pushForceDict.Remove(target);
                }
            }

            var position = m_unitObj.transform.Position;
            // Distance equals |force| / mass * m_pushSpeed * deltaTime / 1000: force 2, mass 1,
            // speed 100 and delta 50 give 10.
            var distFrame = sumPushForce.magnitude / m_unitObj.Mass * m_pushSpeed * deltaTime / 1000;
            var newPos = StageHelper.GetCanReachedPosition(position, sumPushForce, distFrame);
            bool canMoved = true;

            var pushList = new Dictionary<UnitObject, MnVector3>();
            var list = StageObject.Instance.WorldObjectList;
            for (int i = 0; i < list.Count; i++)
            {
                var target = list[i];
                if (target == null || target == m_unitObj)
                    continue;
                // The candidate position is tested against every world object. A non-unit overlap
                // blocks the move. A unit blocks it only if the force has a positive component
                // toward that unit, and that component is recorded for transfer.
                var collide = CollisionHelper.IsTwoWorldObjectCollide(m_unitObj, target, newPos, false, true);
                if (collide)
                {
                    if (target is UnitObject)
                    {
                        var dir = target.transform.Position - position;
                        dir.y = 0;
                        dir.Normalize();
                        var dot = MnVector3.Dot(sumPushForce, dir);
                        if (dot > 0)
                        {
                            pushList[target as UnitObject] = dir * dot;
                            canMoved = false;
                        }
                        continue;
                    }
                    canMoved = false;
                    continue;
                }
            }

            var pushCount = pushList.Count;
            if (pushCount > 0)
            {
                foreach (var kv in pushList)
                {
                    // The transferred force is split evenly: with two blockers each gets half.
                    // Each blocker is pushed by this unit, and this unit takes the opposite
                    // reaction.
                    var pushForce = kv.Value / pushCount;
                    kv.Key.GetUnitMove().AddPushForce(m_unitObj, pushForce);
                    this.AddPushForce(kv.Key, -1 * pushForce);
                }
            }


            // Any blocker cancels the whole step for this tick, and the force is passed on
            // instead.
            if (canMoved)
            {
                GameLog.Fight.Info("UnitMove::UpdatePushForce ID:{0} pos:{1},{2} m_pushForceDict.Count:{3}", m_unitObj.ID, newPos.x, newPos.z, m_pushForceDict.Count);
                this.SetPosition(newPos);
            }
        }

        UnitObject m_unitObj;

        bool m_isMoving;
        MnVector3 m_moveDir;
        /// <summary>
        /// True when the current move came from MoveDir and should continue in m_moveDir after
        /// arrival.
        /// </summary>
        bool m_moveByDir;
        MnVector3 m_targetPos;
        int m_waypointIndex;
        MnVector3[] m_waypoints;
        MnVector3 m_nextNavPos;       //下一个路点
        bool m_faceTarget;      //是否需要追踪目标并朝向目标

        MnVector3 m_notCtrlMoveDir;            //不受控移动方向
        int m_notCtrlMoveTime;       //不受控移动时间
        MnDouble m_notCtrlMoveSpeed;    //不受控移动速度
        bool m_isNotCtrlMove;            //不受控移动中
        MnDouble m_simulationSpeedNotCtrl;
        bool m_notCtrlMoveIgnoreCollision;         //不受控行走忽略碰撞（包括建筑物和怪物）

        //碰撞相关
        List<UnitObject> m_colliderList = new List<UnitObject>();
        /// <summary>
        /// Counts down in milliseconds and starts at 0.
        /// </summary>
        int m_updateColliderInterval;   //刷新碰撞列表的时间间隔

        //推力相关
        Dictionary<UnitObject, PushForceInfo> m_pushForceDict = new Dictionary<UnitObject, PushForceInfo>();
        /// <summary>
        /// Milliseconds a push force lasts after it was last set.
        /// </summary>
        int m_pushForceKeepTime = 100;
        /// <summary>
        /// Scale factor in the push distance formula in UpdatePushForce.
        /// </summary>
        int m_pushSpeed = 100;
        private class PushForceInfo
        {
            public MnVector3 force;
            public int time;
        }
    }
}
