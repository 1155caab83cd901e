/*
 * Stage queries that bridge MnVector3 positions and Unity world space. Positions are divided by
 * 100 before SceneModule or NavMesh is asked for ground height, nav reach or paths, and the
 * results are multiplied by 100 on the way back. Unit queries scan
 * StageObject.Instance.WorldObjectList on every call, filter by team, liveness or ignore lists,
 * and test overlap with CollisionHelper.IsTwoWorldObjectCollide. GetUnitCanMovePosition uses both:
 * it tests collisions at the intended spot, pushes blocking units, then tries a sideways slide
 * checked against the nav mesh and the same nearby objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace SoltaDor
{
    public class StageHelper
    {
        #region position

        /// <summary> 矫正坐标高度 </summary>
        public static MnVector3 CorrectPositionHeight(string[] values)
        {
            var pos = ConvertToMnVector3(values);
            return CorrectPositionHeight(pos);
        }

        /// <summary> 矫正坐标高度 </summary>
        public static MnVector3 CorrectPositionHeight(int[] values)
        {
            var pos = ConvertToMnVector3(values);
            return CorrectPositionHeight(pos);
        }

        /// <summary> 矫正坐标高度 </summary>
        public static MnVector3 CorrectPositionHeight(MnVector3 pos)
        {
            // The position is scaled down by 100 for the ground query, and the height found is
            // scaled back up by 100.
            var vector = (Vector3)(pos / 100);
            pos.y = SceneModule.Instance.GetGroundHeight(vector.x, vector.z) * 100;
            pos.y.Round(2);
            return pos;
        }

        /// <summary> 转换checkpoint坐标数据 </summary>
        public static MnVector3 ConvertToMnVector3(string[] values)
        {
            // Entries that fail int.TryParse are dropped, so later values shift down: {"5", "a",
            // "7"} becomes {5, 7}, which is read as x = 5, z = 7.
            var list = new List<int>();
            foreach (var value in values)
            {
                if (int.TryParse(value, out var result))
                {
                    list.Add(result);
                }
            }

            return ConvertToMnVector3(list.ToArray());
        }

        /// <summary> 转换checkpoint坐标数据 </summary>
        public static MnVector3 ConvertToMnVector3(int[] values) {
            var x = 0;
            var y = 0;
            var z = 0;
            // Zero or one value gives the zero vector, so a lone value is ignored. Two values are
            // x and z with y at 0. With three or more, the first three are x, y and z and the rest
            // are ignored.
            if (values.Length <= 1) {
            } else if (values.Length == 2) {
                x = values[0];
                z = values[1];
            } else {
                x = values[0];
                y = values[1];
                z = values[2];
            }

            return new MnVector3(x, y, z);
        }

        /// <summary> 方向上可移动到的位置(会靠墙移动) </summary>
        public static MnVector3 GetCanMovedPosition(MnVector3 start, MnVector3 dir, float maxDistance = 1000) {
            dir.Normalize();
            // moveDistance goes in as the limit and comes back through ref. A value under 0.5
            // after the call is treated as blocked.
            var moveDistance = maxDistance;
            var position = (MnVector3)(SceneModule.Instance.GetNavPositionByDir((Vector3)(start / 100), (Vector3)dir, ref moveDistance, out var wallDirection) * 100);
            if (moveDistance < 0.5f) {
                // Crossing wallDirection with up gives a horizontal vector perpendicular to it,
                // which becomes the slide heading.
                var wallDir = MnVector3.Cross((MnVector3)wallDirection, new MnVector3(0, 1, 0));
                wallDir.Normalize();
                // 仅存在方向上大于 10 度才做靠墙移动，否则停留在原地
                var dot = MnVector3.Dot(dir, wallDir);
                // For unit vectors, a dot of 0.2 is about 78.5 degrees.
                if (System.Math.Abs((double)dot) < 0.2) {
                    return start;
                }

                // Scaling by dot turns wallDir toward the side the original heading leans to. The
                // retry is limited to a distance of 2.
                dir = wallDir * dot;
                dir.Normalize();
                moveDistance = 2;
                position = (MnVector3)(SceneModule.Instance.GetNavPositionByDir((Vector3)(start / 100), (Vector3)dir, ref moveDistance, out _) * 100);

                // 还是过不去，返回原地
                if (moveDistance < 0.5f) {
                    return start;
                }
            }

            // The result is pulled back 20 units, which is 0.2 world units, along whichever
            // heading was last used: the original one or the slide.
            position -= dir * 0.2 * 100;
            position.Round(2);
            return position;
        }

        /// <summary>方向上可移动到的位置(不会靠墙移动)</summary>
        public static MnVector3 GetCanReachedPosition(MnVector3 start, MnVector3 dir, MnDouble maxDistance) {
            dir.Normalize();
            // Unlike GetCanMovedPosition, maxDistance is scaled down by 100 here, and there is no
            // sliding or pull-back.
            var position = (MnVector3)(SceneModule.Instance.GetNavPositionByDir((Vector3)(start / 100), (Vector3)dir, (float)maxDistance / 100) * 100);
            position.Round(2);
            return position;
        }

        /// <summary>方向上可移动的距离(不会靠墙移动)</summary>
        public static MnDouble GetCanReachedDistance(MnVector3 start, MnVector3 dir, MnDouble maxDistance) {
            // The result is the reached nav distance scaled back up by 100. dir is used as given,
            // without normalizing.
            var moveDistance = (float)maxDistance / 100;
            SceneModule.Instance.GetNavPositionByDir((Vector3)(start / 100), (Vector3)dir, ref moveDistance, out _);
            return (MnDouble)(moveDistance * 100);
        }

        /// <summary> 单位判定是否能移动到目标点 </summary>
        /// <param name="unitObj"></param>
        /// <param name="tarPos"></param>
        /// <param name="onlyStatic">是否只检测静态物体</param>
        /// <param name="ignoreColliderList">白名单忽略，是由ui编辑器库填写的时候没注意填的，技能单位vs静态单位add时需要检测，leantouch移动角色时不需要检测ui，所以判空。</param>
        /// <returns></returns>
        public static bool UnitCanMoveToTarget(UnitObject unitObj, MnVector3 tarPos, bool onlyStatic,
            List<UnitObject> ignoreColliderList = null) {
            // Any collision at tarPos returns false. An empty list returns true.
            var worldObjects = StageObject.Instance.WorldObjectList;
            for (var i = 0; i < worldObjects.Count; i++) {
                var worldObj = worldObjects[i];
                if (worldObj == null || worldObj == unitObj) {
                    continue;
                }

                // Static objects are always tested, even if they are in ignoreColliderList. Only
                // non-static objects can be skipped, either by onlyStatic or by the list.
                if (!worldObj.IsStatic) {
                    // 检测模式下只静态单位
                    if (onlyStatic) {
                        continue;
                    }

                    // 忽略地图编辑器中配置的可破坏物体
                    if (ignoreColliderList != null && worldObj is UnitObject && ignoreColliderList.Contains(worldObj as UnitObject)) {
                        continue;
                    }
                }

                var isCollision = CollisionHelper.IsTwoWorldObjectCollide(unitObj, worldObj, tarPos, false, true);
                if (isCollision) {
                    return false;
                }
            }

            return true;
        }

        public static MnVector3 GetUnitCanMovePosition(UnitObject unitObj, MnVector3 direction, MnDouble moveRange, List<UnitObject> ignoreColliderList) {
            // The source and the heading are flattened to y = 0. Every stay case below returns
            // this flattened sourePos, not the unit's raw position.
            var sourePos = unitObj.transform.Position;
            sourePos.y = 0;
            direction.y = 0;
            direction.Normalize();
            var temp = sourePos + direction * moveRange;
            var tarPos = temp.Round(2);
            WorldObject collisionObj = null;
            var cacheList = new List<WorldObject>();
            var worldObjectList = StageObject.Instance.WorldObjectList;
            foreach (var worldObj in worldObjectList) {
                if (worldObj == null || worldObj == unitObj) {
                    continue;
                }

                // ignoreColliderList is read here without a null check, so a list must be passed.
                if (worldObj is UnitObject && ignoreColliderList.Contains(worldObj as UnitObject)) {
                    continue;
                }

                // 检查在距离内的，记录后做碰撞，优化一下效率
                var targetPos = worldObj.transform.Position;
                targetPos.y = 0;
                // Objects whose centres are within moveRange plus both radii plus 20 are cached
                // for the second pass. Farther objects are tested in neither pass.
                var checkDistance = moveRange + unitObj.Radius + worldObj.Radius + 20;
                var distance = sourePos - targetPos;
                var distanceSqr = distance.sqrMagnitude;
                if (distanceSqr < checkDistance * checkDistance) {
                    cacheList.Add(worldObj);

                    // 碰撞检测
                    if (CollisionHelper.IsTwoWorldObjectCollide(unitObj, worldObj, tarPos, false, true) &&
                        WillBlockByWorldObject(sourePos, direction, worldObj)) {
                        collisionObj = worldObj;
                        // 施加推开的力道
                        if (worldObj is UnitObject) {
                            var enemyUnitObj = worldObj as UnitObject;
                            enemyUnitObj.GetUnitMove().AddPushForce(unitObj);
                        }
                    }
                }
            }

            // 如果没有碰撞，则直接返回目标点
            if (cacheList.Count <= 0 || collisionObj == null) {
                return tarPos;
            }

            // 碰撞处理了，返回法线方向的新目的地
            var normal = CollisionHelper.GetCollisionNormal(sourePos, direction, collisionObj);
            var normalLeft = MnVector3.Cross(normal, new MnVector3(0, 1, 0));
            var dot = MnVector3.Dot(direction, normalLeft);

            // 和平面的角度小于10度，就不用推开了
            if (collisionObj.CollisionType == ModelCollisionType.Cube && System.Math.Abs((double)dot) < 0.174) {
                return sourePos;
            }

            // 顺时针90度，还是逆时针90度
            normalLeft *= (dot > 0 ? 1 : -1);
            // 带上目标平面的法线，0.03是斜率，往左270或右90旋转
            normalLeft += normal * 0.03;
            normalLeft.Normalize();

            // 从左或右方向，检查能不能走得通
            var checkMaxDis = 50;
            // The slide must be clear on the nav mesh for 50 units, which is 0.5 world units,
            // measured from the unit's actual position. Otherwise the unit stays put.
            var maxDis = GetCanReachedDistance(unitObj.transform.Position, normalLeft, checkMaxDis);
            if (maxDis < checkMaxDis) {
                return sourePos;
            }

            // 计算新的点
            var newTargetPos = sourePos + normalLeft * moveRange;
            newTargetPos.Round(2);

            // 再次和其他对象做碰撞检测
            foreach (var worldObj in cacheList) {
                if (CollisionHelper.IsTwoWorldObjectCollide(unitObj, worldObj, newTargetPos, false, true) &&
                    WillBlockByWorldObject(sourePos, normalLeft, worldObj)) {
                    // 施加推开的力道
                    if (worldObj is UnitObject) {
                        var enemyUnitObj = worldObj as UnitObject;
                        enemyUnitObj.GetUnitMove().AddPushForce(unitObj);
                    }

                    return sourePos;
                }
            }

            return newTargetPos;
        }

        #endregion

        #region unitobject

        /// <summary> 获取某个点圆圈范围内的单位 </summary>
        public static List<UnitObject> GetWorldObjectInCircleRange(MnVector3 center, MnDouble radius) {
            // Only UnitObject entries count. Each unit's y is zeroed but center's is not, so
            // center needs y = 0 for a planar test. With radius 100 and a unit radius of 50, a
            // unit 149 away is included and one 150 away is not.
            var result = new List<UnitObject>();
            var worldObjects = StageObject.Instance.WorldObjectList;
            foreach (var worldObj in worldObjects) {
                // 检查单位
                var unitObj = worldObj as UnitObject;
                if (unitObj == null)
                {
                    continue;
                }

                // 做距离判定
                var worldObjPos = unitObj.transform.Position;
                worldObjPos.y = 0;
                var checkDistance = radius + unitObj.Radius;
                var distance = center - worldObjPos;
                var distanceSqrt = distance.sqrMagnitude;
                if (distanceSqrt < checkDistance * checkDistance) {
                    result.Add(unitObj);
                }
            }

            return result;
        }

        /// <summary> 获取碰撞到坐标数据为worldObj的UnitObject(不考虑计算Y轴的位置) </summary>
        public static UnitObject GetCollideUnitObject(WorldObject worldObj) {
            // Returns the first UnitObject in list order that overlaps worldObj, or null if none
            // does.
            UnitObject collideObj = null;
            var worldObjs = StageObject.Instance.WorldObjectList;
            for (var i = 0; i < worldObjs.Count; i++) {
                var worldObjTemp = worldObjs[i] as UnitObject;
                if (worldObjTemp == null || worldObjTemp == worldObj) {
                    continue;
                }

                if (CollisionHelper.IsTwoWorldObjectCollide(worldObj, worldObjTemp, false)) {
                    collideObj = worldObjTemp;
                    break;
                }
            }

            return collideObj;
        }

        /// <summary> 获取碰撞到坐标数据为worldObj的敌我UnitObject(不考虑计算Y轴的位置) </summary>
        public static List<UnitObject> GetCollideUnitObjects(WorldObject worldObj, SkillFriendType friendType, bool is3D = false,
            bool onlyActive = false) {
            var list = new List<UnitObject>();
            var worldObjs = StageObject.Instance.WorldObjectList;
            for (var i = 0; i < worldObjs.Count; i++) {
                var worldObjTemp = worldObjs[i] as UnitObject;
                if (worldObjTemp == null || worldObjTemp == worldObj) {
                    continue;
                }

                // Friend keeps only the same TeamBundleId and Enemy keeps only other teams. Any
                // other friendType applies no team filter.
                if ((friendType == SkillFriendType.Friend && worldObjTemp.TeamBundleId != worldObj.TeamBundleId) ||
                    (friendType == SkillFriendType.Enemy && worldObjTemp.TeamBundleId == worldObj.TeamBundleId)) {
                    continue;
                }

                if (onlyActive && !worldObjTemp.IsActive) {
                    continue;
                }

                if (CollisionHelper.IsTwoWorldObjectCollide(worldObj, worldObjTemp, is3D)) {
                    list.Add(worldObjTemp);
                }
            }

            return list;
        }

        public static UnitObject GetNearestUnitObject(long id, MnDouble range, SkillFriendType friendType,
            List<UnitObject> ignoreObjs = null, UnitSkill castSkill = null) {
            // An unknown id gives a null worldObj, which the overload turns into a null result.
            var worldObj = StageObject.Instance.GetWorldObject(id);
            return GetNearestUnitObject(worldObj, range, friendType, ignoreObjs, castSkill);
        }

        /// <summary> 获取最近的unitObject </summary>
        /// <param name="worldObj">中心对象</param>
        /// <param name="range">检测的范围</param>
        /// <param name="friendType">我方或者敌方</param>
        /// <param name="ignoreObjs">忽略UnitObject</param>
        /// <param name="castSkill">施法技能</param>
        /// <returns></returns>
        public static UnitObject GetNearestUnitObject(WorldObject worldObj, MnDouble range, SkillFriendType friendType,
            List<UnitObject> ignoreObjs = null, UnitSkill castSkill = null) {
            if (worldObj == null) {
                return null;
            }

            // Self returns the centre itself, or null if it is not a UnitObject, with no range,
            // death or activity check.
            if (friendType == SkillFriendType.Self) {
                return worldObj as UnitObject;
            }

            UnitObject nearestObject = null;
            var nearestDis = range;

            // 在护甲克制的之间选择（不再限制）
            UnitObject matchArmorObject = null;
            var matchArmorObjectDis = range;

            var objects = StageObject.Instance.WorldObjectList;
            for (var i = 0; i < objects.Count; i++) {
                if (!(objects[i] is UnitObject targetObject)) {
                    continue;
                }

                // 排除自己
                if (friendType == SkillFriendType.FriendExcludeSelf && targetObject == worldObj) {
                    continue;
                }

                // 是敌方还是友军
                if ((friendType == SkillFriendType.Friend || friendType == SkillFriendType.FriendExcludeSelf) &&
                    targetObject.TeamBundleId != worldObj.TeamBundleId ||
                    friendType == SkillFriendType.Enemy && targetObject.TeamBundleId == worldObj.TeamBundleId) {
                    // && binds tighter than ||, so this is (Friend or FriendExcludeSelf, and
                    // another team) or (Enemy and the same team). With plain Friend, the centre
                    // object stays a candidate.
                    continue;
                }

                // 死亡的不做搜索
                if (targetObject.IsDead || !targetObject.IsActive) {
                    continue;
                }

                if (ignoreObjs != null && ignoreObjs.Contains(targetObject)) {
                    continue;
                }

                // 距离计算
                var diff = worldObj.transform.Position - targetObject.transform.Position;
                // This is the 3D distance between centres minus the target's Radius. It starts
                // below range, so a target must be strictly closer than range. Overlapping
                // targets, including the centre under Friend, score below zero.
                var dis = diff.magnitude - targetObject.Radius;

                // 搜索最近的目标
                if (dis < nearestDis) {
                    nearestDis = dis;
                    nearestObject = targetObject;
                }

                // 选技能的时候要优先选择护甲克制的
                if (castSkill != null) {
                    // 装备技能可以搜索到错误的敌人
                    var unitAtk = worldObj as UnitObject;
                    // For a BulletObject centre, the skill's Caster is the attacker.
                    if (worldObj is BulletObject) {
                        unitAtk = castSkill.Caster;
                    }

                    if (!UnitHelper.IsSkillArmorNotMatch(castSkill, unitAtk, targetObject, true, true)) {
                        // 如果按装备技能检索到错误的敌人，则不进行装备技能装备的选取
                        if (dis < matchArmorObjectDis) {
                            matchArmorObjectDis = dis;
                            matchArmorObject = targetObject;
                        }
                    }
                }
            }

            // Any target that passes the armor check wins over a nearer one that fails it. The
            // plain nearest target is only the fallback.
            return matchArmorObject == null ? nearestObject : matchArmorObject;
        }

        /// <summary> 获取最近的敌方或友方MonsterObject </summary>
        public static UnitObject GetNearestTopLevelMonster(long id, MnDouble range, SkillFriendType friendType) {
            var worldObj = StageObject.Instance.GetWorldObject(id);
            if (worldObj == null) {
                return null;
            }

            // 最后结果
            UnitObject nearestObject = null;
            // Monster type ranks first, by enum order, and distance second. A higher type replaces
            // the pick and sets nearestDis to its own distance. An equal type needs a strictly
            // smaller distance, and types below Mini are never picked.
            var nearestType = MonsterType.Mini;
            var nearestDis = range;

            var objects = StageObject.Instance.WorldObjectList;
            foreach (var worldObj2 in objects) {
                // 检查单位
                if (!(worldObj2 is MonsterObject monsterObject)) {
                    continue;
                }

                // 排除自己
                if (friendType == SkillFriendType.FriendExcludeSelf && monsterObject == worldObj) {
                    continue;
                }

                // 是敌方还是友军
                if ((friendType == SkillFriendType.Friend || friendType == SkillFriendType.FriendExcludeSelf) &&
                    monsterObject.TeamBundleId != worldObj.TeamBundleId ||
                    friendType == SkillFriendType.Enemy && monsterObject.TeamBundleId == worldObj.TeamBundleId) {
                    continue;
                }

                // 死亡的不做搜索
                if (monsterObject.IsDead || !monsterObject.IsActive) {
                    continue;
                }

                // 对比怪物类型
                var monsterType = (MonsterType)monsterObject.CfgMonster.type;
                if (monsterType > nearestType) {
                    nearestType = monsterType;
                    nearestObject = monsterObject;
                    nearestDis = (worldObj.transform.Position - monsterObject.transform.Position).magnitude - monsterObject.Radius;
                } else if (monsterType == nearestType) {
                    var diff = worldObj.transform.Position - monsterObject.transform.Position;
                    var dis = diff.magnitude - monsterObject.Radius;
                    if (dis < nearestDis) {
                        nearestObject = monsterObject;
                        nearestDis = dis;
                    }
                }
            }

            return nearestObject;
        }

        #endregion

        #region navPath

        public static MnVector3[] GetNavWaypoints(MnVector3 start, MnVector3 target) {
            start.y = 0;
            target.y = 0;

            // 起点和终点做有效检测
            var sourcePosition = (Vector3)(start / 100);
            sourcePosition.y = SceneModule.Instance.GetGroundHeight(sourcePosition.x, sourcePosition.z);
            var targetPosition = (Vector3)(target / 100);
            targetPosition.y = SceneModule.Instance.GetGroundHeight(targetPosition.x, targetPosition.z);

            // 从起点到终点的一个路径
            var wayPoints = new List<MnVector3>();
            // If the straight nav raycast is unobstructed, the only waypoint is the target, with y
            // = 0.
            if (!NavMesh.Raycast(sourcePosition, targetPosition, out _, NavMesh.AllAreas)) {
                wayPoints.Add(target);
            } else {
                var path = new NavMeshPath();
                // corners[0] is the start point, so the loop begins at 1. A corner equal to the
                // previous kept point is dropped, with the first corner compared against start. If
                // CalculatePath fails, the result is an empty array.
                if (NavMesh.CalculatePath(sourcePosition, targetPosition, NavMesh.AllAreas, path)) {
                    var previousMnPos = start;
                    for (var i = 1; i < path.corners.Length; i++) {
                        var mnPos = (MnVector3)(path.corners[i] * 100);
                        mnPos.y = 0;
                        mnPos.Round(2);
                        if (mnPos == previousMnPos) {
                            continue;
                        }

                        wayPoints.Add(mnPos);
                        previousMnPos = mnPos;
                    }
                }
            }

            return wayPoints.ToArray();
        }

        #endregion

        #region unitTeam

        /// <summary> 友方或敌方(PvE) </summary>
        public static int GetTeamBundleIdForPvE(MonsterFriendType friendType) {
            // Friend, Enemy and Neutral map to 1, 2 and 3. Any other value gives 0.
            switch (friendType) {
                case MonsterFriendType.Friend: return 1;
                case MonsterFriendType.Enemy: return 2;
                case MonsterFriendType.Neutral: return 3;
            }

            return 0;
        }

        #endregion

        public static PlayerObject GetNearestPlayer(MnVector3 pos) {
            var playerObjectList = StageObject.Instance.PlayerObjectList;
            var count = playerObjectList.Count;
            if (count == 0) {
                return null;
            }

            if (count == 1) {
                return playerObjectList[0];
            }

            // Squared 3D distances are compared. Strict < keeps the earlier player on a tie.
            var minDistanceSqr = (MnDouble)float.MaxValue;
            PlayerObject hitObject = null;
            foreach (var playerObject in playerObjectList) {
                var diff = playerObject.transform.Position - pos;
                var distanceSqr = diff.sqrMagnitude;
                if (distanceSqr < minDistanceSqr) {
                    minDistanceSqr = distanceSqr;
                    hitObject = playerObject;
                }
            }

            return hitObject;
        }

        public static MnVector3 GetNearestPlayerPosition(MnVector3 pos) {
            var playerObject = GetNearestPlayer(pos);
            if (playerObject != null) {
                return playerObject.transform.Position;
            }

            // With no players this returns the default MnVector3, which callers cannot tell apart
            // from a player standing there.
            return default;
        }

        #region private funtion

        /// <summary> 传入的WorldObject 是否会阻挡方向dir，不考虑世界对象构造时，将碰撞体积向目标点的移动和判定 </summary>
        static bool WillBlockByWorldObject(MnVector3 beginPos, MnVector3 dir, WorldObject blockObj) {
            // For a Cube, hitDir becomes the cube's Forward or its negative, whichever points the
            // same way as the vector from beginPos to the cube.
            var hitDir = blockObj.transform.Position - beginPos;
            hitDir.y = 0;
            if (blockObj.CollisionType == ModelCollisionType.Cube) {
                var rightVec = blockObj.transform.Forward;
                var isRight = MnVector3.Dot(hitDir, rightVec) > 0;
                hitDir = isRight ? rightVec : -1 * rightVec;
            }

            // With the blocker at +x, a heading of (1, 0, 0) is blocked and (-1, 0, 0) is not, so
            // objects behind do not stop a move.
            return MnVector3.Dot(dir, hitDir) > 0;
        }

        #endregion
    }
}
