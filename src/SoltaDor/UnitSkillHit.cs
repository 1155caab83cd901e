/*
 * Resolves one hit of a skill. Execute shifts the aim point by the configured offset, takes either
 * the fixed TargetObject or every unit that passes the friend/enemy filter and lies inside the
 * hit's circle, sector or rectangle, runs each hit logic that can execute, broadcasts the hit, and
 * then tells the caster so that passive skills can fire. The scope sizes are worked out once in
 * the constructor from the config plus the caster's talent bonuses. m_targetHurtInfos is cleared
 * at the start of each Execute, filled through AddTargetHurtInfo, and passed on to the passive
 * skill checks.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace SoltaDor
{
    public partial class UnitSkillHit
    {
        /// <summary>
        /// InitScopeParams must run after m_skillHitData is set because it reads the hit config;
        /// the caster's talent is read only here, so later talent changes do not resize this hit.
        /// </summary>
        public UnitSkillHit(UnitSkill skill, ConfSkillHit cfgSkillHit)
        {
            m_skill = skill;
            m_skillHitData = new SkillHitData(skill, this, cfgSkillHit);
            InitScopeParams();
        }

        public SkillHitData HitData
        {
            get { return m_skillHitData; }
        }

        public int TriggerTime
        {
            get { return m_skillHitData.m_cfgSkillHit.triggerTime; }
        }

        public bool Trigger { get; set; }

        [CanBeNull]
        public UnitObject TargetObject { get; set; }

        private UnitSkill m_skill;
        private SkillHitData m_skillHitData;

        /// <summary>
        /// Only the fields that fit the hit's scope type are filled by InitScopeParams; the rest
        /// stay 0.
        /// </summary>
        private int m_radius;
        private int m_innerRadius;
        private int m_angle;
        private int m_xLength;
        private int m_zLength;

        /// <summary>
        /// Keyed by target, so a second AddTargetHurtInfo for the same unit replaces the first.
        /// </summary>
        private Dictionary<UnitObject, AmountInfo> m_targetHurtInfos = new Dictionary<UnitObject, AmountInfo>();

        public bool Execute(SkillParam param)
        {
            List<UnitObject> targetList;
            return Execute(param, out targetList);
        }

        /// <summary>
        /// Returns true if at least one hit logic ran; targetList is never null on return, though
        /// it may be empty.
        /// </summary>
        public bool Execute(SkillParam param, out List<UnitObject> targetList)
        {
            targetList = null;
            var hasExecuteLogic = false;
            var cfgSkillHit = m_skillHitData.m_cfgSkillHit;
            var tarPos = param.tarPos;
            var tarDir = param.tarDir;
            if (cfgSkillHit.offset.Length >= 2)
                AdjustTarPosAndDir(ref tarPos, ref tarDir, cfgSkillHit.offset);
            // The adjusted position and direction are written back to param so that GetTargets and
            // the hit logics all use the shifted aim point.
            param.skillHitPos = tarPos;
            param.skillHitDir = tarDir;
            m_targetHurtInfos.Clear();
            // A preset TargetObject skips the area search, the friend filter and the MaxHitCount
            // limit.
            if (TargetObject == null)
            {
                targetList = GetTargets(param);
            }
            else
            {
                var list = new List<UnitObject>();
                list.Add(TargetObject);
                targetList = list;
            }
            for (int i = 0; i < targetList.Count; i++)
            {
                UnitObject unit = targetList[i];
                GameLog.Fight.Info("SkillHitExecute SkillID:{0} targetId:{1}", m_skill.CfgSkill.sn, unit.ID);
            }
            // With resetTarget set, the first target found becomes param.tarUnitObj before the
            // logics run.
            if (targetList.Count > 0 && param.resetTarget)
                param.tarUnitObj = targetList[0];

            for (int i = 0; i < m_skillHitData.m_logics.Count; i++)
            {
                var logic = m_skillHitData.m_logics[i];
                if (logic == null || !logic.CanExecute()) continue;
                logic.Execute(targetList, param);
                hasExecuteLogic = true;
            }
            // The broadcast is sent even when no target was found or no logic ran.
            Messenger<long, UnitSkillHit>.Broadcast(1112, m_skill.Caster.ID, this);
            if (targetList.Count > 0 && m_skill.Status.isHitTarget)
                OnSkillHitTarget(targetList);

            return hasExecuteLogic;
        }

        /// <summary>
        /// isFirstHit is true only the first time the skill's status sees a hit, since
        /// hasHitTargetTriggered is set and never cleared here; the per-hit event fires on every
        /// hit.
        /// </summary>
        private void OnSkillHitTarget(List<UnitObject> targetList)
        {
            bool isFirstHit = false;
            // 施法命中目标状态改变
            if (!m_skill.Status.hasHitTargetTriggered)
            {
                isFirstHit = true;
                m_skill.Status.hasHitTargetTriggered = true;
            }

            // 命中目标进入战斗状态([29396]刺冲和小范围技能打到自己算进入战斗状态)
            m_skill.Caster.OnSkillHitTarget(m_skill, isFirstHit);

            // Passive triggers fire only for active skills, and they get the targets plus the hurt
            // info recorded during this Execute.
            if (m_skill.IsActiveSkill)
            {
                SkillParam param = new SkillParam();
                param.m_targetList = targetList;
                param.m_targetHurtInfos = m_targetHurtInfos;
                param.skill = m_skill;

                if (isFirstHit)
                {
                    // 施法命中目标触发特技
                    m_skill.Caster.CheckPassiveSkill(PassiveSkillEvent.SkillHitTarget, param);
                }
                // 由于连击，每次施法命中目标会触发特技
                m_skill.Caster.CheckPassiveSkill(PassiveSkillEvent.SkillHitTargetPerHit, param);
            }
        }

        private List<UnitObject> GetTargets(SkillParam param)
        {
            var skillHit = m_skillHitData.m_cfgSkillHit;
            var targetList = new List<UnitObject>();
            // A targetFriend of 0 on the hit falls back to the skill's own setting.
            var targetFriend = skillHit.targetFriend == 0
                ? (SkillFriendType) m_skill.CfgSkill.targetFriend
                : (SkillFriendType) skillHit.targetFriend;
            var caster = m_skill.Caster;
            // Self targeting returns just the caster, with no range check and no MaxHitCount
            // trimming.
            if (targetFriend == SkillFriendType.Self)
            {
                targetList.Add(caster);
                return targetList;
            }
            var center = param.skillHitPos;
            var dir = param.skillHitDir;
            var allObject = StageObject.Instance.WorldObjectList;
            for (var i = 0; i < allObject.Count; ++i)
            {
                var unitObject = allObject[i] as UnitObject;
                if (unitObject == null) continue;
                if (targetFriend == SkillFriendType.FriendExcludeSelf && ReferenceEquals(unitObject, caster)) continue;
                // && binds tighter than ||, so a unit is dropped when a friend type meets a
                // different team, or Enemy meets the same team; other friend types pass this
                // check.
                if ((targetFriend == SkillFriendType.Friend || targetFriend == SkillFriendType.FriendExcludeSelf) &&
                    unitObject.TeamBundleId != caster.TeamBundleId ||
                    targetFriend == SkillFriendType.Enemy && unitObject.TeamBundleId == caster.TeamBundleId) continue;
                if (unitObject.IsDead || !unitObject.IsActive) continue;
                // Unknown scope types match nothing, so the hit finds no targets.
                switch ((SkillScopeType) skillHit.scopeType)
                {
                    case SkillScopeType.Circle:
                        if (CheckUnitObjInCircle(unitObject, center, m_radius, m_innerRadius))
                            targetList.Add(unitObject);
                        break;
                    case SkillScopeType.Sector:
                        if (CheckUnitObjInFan(unitObject, center, dir, m_radius, m_angle, m_innerRadius))
                            targetList.Add(unitObject);
                        break;
                    case SkillScopeType.Rect:
                        if (CheckUnitObjInRect(unitObject, center, dir, m_xLength, m_zLength))
                            targetList.Add(unitObject);
                        break;
                }
            }

            // 判断是否超出最大人数
            if (targetList.Count > m_skillHitData.MaxHitCount)
                RemoveSurplusObject(targetList, param.tarUnitObj);
            return targetList;
        }

        /// <summary>
        /// Trims the list down to the hit's capacity; targetObj is never removed.
        /// </summary>
        private void RemoveSurplusObject(List<UnitObject> list, UnitObject targetObj)
        {
            // 怪物破坏类型技能只攻击等级最高的怪物
            if (m_skill.CfgSkill.type == (int) SkillType.Destroy)
            {
                MonsterObject monster = null;
                foreach (var unitObj in list)
                {
                    var tmpMonster = unitObj as MonsterObject;
                    if (tmpMonster == null) continue;
                    // Destroy skills keep exactly one unit: the monster with the highest
                    // CfgMonster.type (the first one on a tie), or else the first unit in the
                    // list, whatever MaxHitCount is.
                    if (monster == null || tmpMonster.CfgMonster.type > monster.CfgMonster.type) monster = tmpMonster;
                }
                var tarObj = monster == null ? list[0] : monster;
                list.Clear();
                list.Add(tarObj);
                return;
            }
            // Removes random entries until MaxHitCount are left, e.g. 5 found with a max of 3
            // means two removals; a draw that lands on targetObj removes nothing and the loop
            // draws again.
            for (var i = m_skillHitData.MaxHitCount; list.Count > i; )
            {
                var index = Singleton<StageRandom>.Instance.NextInt() % list.Count;
                if (list[index] != targetObj)
                    list.RemoveAt(index);
            }
        }

        /// <summary>
        /// Only cylinder and sphere units are tested, each as a circle at its position with its
        /// Radius; cube and other collision types are never hit. The same holds for the fan and
        /// rectangle checks.
        /// </summary>
        private bool CheckUnitObjInCircle(UnitObject unitObj, MnVector3 center, MnDouble radius, MnDouble innerRadius)
        {
            switch (unitObj.CollisionType)
            {
                case ModelCollisionType.Cylinder:
                case ModelCollisionType.Sphere:
                    return CollisionHelper.IsRingAndCircleIntersect(center, radius, innerRadius,
                        unitObj.transform.Position, unitObj.Radius);
                case ModelCollisionType.Cube:
                default:
                    return false;
            }
        }

        private bool CheckUnitObjInFan(UnitObject unitObj, MnVector3 center, MnVector3 dir, MnDouble radius,
            MnDouble angle, MnDouble innerRadius)
        {
            switch (unitObj.CollisionType)
            {
                case ModelCollisionType.Cylinder:
                case ModelCollisionType.Sphere:
                    return CollisionHelper.IsFanAndCircleIntersect(center, dir, radius, angle, innerRadius,
                        unitObj.transform.Position, unitObj.Radius);
                case ModelCollisionType.Cube:
                default:
                    return false;
            }
        }

        private bool CheckUnitObjInRect(UnitObject unitObj, MnVector3 pos, MnVector3 dir, MnDouble width,
            MnDouble length)
        {
            switch (unitObj.CollisionType)
            {
                case ModelCollisionType.Cylinder:
                case ModelCollisionType.Sphere:
                    //射线方向清零Y轴方向
                    dir.y = 0;
                    dir.Normalize();
                    // The rectangle's centre is moved half its length ahead of pos, so it starts
                    // at pos and runs along dir; e.g. pos at the origin, dir (0,0,1) and length 10
                    // give a centre of (0,0,5).
                    return CollisionHelper.IsRectAndCircleIntersect(pos + dir * length * (MnDouble)0.5, dir, width,
                        length, unitObj.transform.Position, unitObj.Radius);
                case ModelCollisionType.Cube:
                default:
                    return false;
            }
        }

        /// <summary>
        /// offset[1] is in degrees and is negated before the π/180 conversion; after the turn, the
        /// position moves offset[0] units along the new direction, e.g. [100, 90] turns by -1.5708
        /// rad and then steps 100.
        /// </summary>
        private void AdjustTarPosAndDir(ref MnVector3 tarPos, ref MnVector3 tarDir, int[] offset)
        {
            var angle = (MnDouble)(-offset[1] * 0.017453292f);
            tarDir = MathHelper.RotateDir(tarDir, angle);
            tarPos += (MnDouble)offset[0] * tarDir.normalized;
        }

        public void AddTargetHurtInfo(UnitObject tarObj, AmountInfo info)
        {
            m_targetHurtInfos[tarObj] = info;
        }

        /// <summary>
        /// Expected layouts are Circle [radius, innerRadius?], Sector [radius, angle, innerRadius?]
        /// and Rect [xLength, zLength]; with too few values it logs an error and the sizes stay 0.
        /// </summary>
        private void InitScopeParams()
        {
            var scopeParam = GetScopeParam();
            var cfgSkillHit = m_skillHitData.m_cfgSkillHit;
            var scopeType = cfgSkillHit.scopeType;
            switch (scopeType)
            {
                case (int) SkillScopeType.Circle:
                    if (scopeParam.Count >= 1)
                    {
                        m_radius = scopeParam[0];
                        if (scopeParam.Count > 1)
                            m_innerRadius = scopeParam[1];
                    }
                    else
                    {
                        GameLog.Caizhuen.Error("SkillHit scopeParam 参数错误.[{0}]", cfgSkillHit.sn);
                    }
                    break;
                case (int) SkillScopeType.Sector:
                    if (scopeParam.Count >= 2)
                    {
                        m_radius = scopeParam[0];
                        m_angle = scopeParam[1];
                        if (scopeParam.Count > 2)
                            m_innerRadius = scopeParam[2];
                    }
                    else
                    {
                        GameLog.Caizhuen.Error("SkillHit scopeParam 参数错误.[{0}]", cfgSkillHit.sn);
                    }
                    break;
                case (int) SkillScopeType.Rect:
                    if (scopeParam.Count >= 2)
                    {
                        m_xLength = scopeParam[0];
                        m_zLength = scopeParam[1];
                    }
                    else
                    {
                        GameLog.Caizhuen.Error("SkillHit scopeParam 参数错误.[{0}]", cfgSkillHit.sn);
                    }
                    break;
            }
        }

        /// <summary>
        /// Starts from the config values and adds each talent string element by element, padding
        /// with zeros when the talent has more entries; e.g. config [300] with talent "50;20" gives
        /// [350, 20].
        /// </summary>
        private List<int> GetScopeParam()
        {
            List<int> scopeParameter = new List<int>();
            var cfgSkillHit = m_skillHitData.m_cfgSkillHit;
            scopeParameter.AddRange(cfgSkillHit.scopeParam);
            UnitTalent talent = m_skill.Caster.Talent;
            if (talent != null)
            {
                List<object> talentValues = talent.GetMultiValueList(TalentEffectType.SkillHitRange, cfgSkillHit);

                if (talentValues != null)
                {
                    for (int i = 0; i < talentValues.Count; ++i)
                    {
                        string[] talentValue = (talentValues[i] as string).Split(';');
                        if (talentValue.Length > scopeParameter.Count)
                        {
                            int missingCount = talentValue.Length - scopeParameter.Count;
                            for(int j = 0; j < missingCount; ++j)
                            {
                                scopeParameter.Add(0);
                            }
                        }
                        for(int j = 0;j < talentValue.Length;++j)
                        {
                            scopeParameter[j] += Convert.ToInt32(talentValue[j]);
                        }                     
                    }
                }
            }
            return scopeParameter;
        }
    }
}
