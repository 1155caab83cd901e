/*
 * Presents a battle unit in the scene on behalf of the UnitObject held in m_worldObj, driving its
 * move animations, skill acts, ground warning marks, hit reactions, blood-ball effects, HP bar and
 * floating combat text. Game logic calls in through public hooks: StartMove and ChangeMoveDir,
 * UseSkill followed by OnCreateSkillHit/OnTriggerSkillHit and then OnSkillEnd or InterruptSkill,
 * OnHit, Die and Revive, and the buff methods. Warning marks are stored per UnitSkillHit, so they
 * can be removed hit by hit, for a whole skill, or all at once on death or ResetStatus. After a
 * unit dies without revival, Update counts down m_waitDeleteTime, which PlayDieAct sets from the
 * death clip length, and then asks BattlePresentModule to remove the entity. The floating-text
 * tips are created when the asset loads and destroyed in DeInit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniCore.Act;
using UniCore.Gesture;

namespace SoltaDor
{
    /// <summary>
    /// 战斗单位，比如英雄、怪物等
    /// </summary>
    public class UnitEntity : Entity
    {
        /// <summary>
        /// StartMove sets this and StopMove clears it. It stops StopMove from running OnStopMove
        /// twice, and it makes ChangeAnimations restart the run clip after clips are swapped.
        /// </summary>
        protected bool m_isMoving = false;


        /// <summary>
        /// Live blood-ball effects, matched to incoming balls by IsSame. CreateBloodBall refreshes
        /// an existing match instead of adding a second effect for the same ball.
        /// </summary>
        protected List<BloodBallEffect> m_bloodBallList = new List<BloodBallEffect>();

        /// <summary>
        /// Created at most once by InitHpBar and set back to null by DestroyHpBar, so a null value
        /// means no bar exists.
        /// </summary>
        protected UnitHpBar m_unitHpBar;
        /// <summary>
        /// Seconds left before a dead, non-revivable unit is removed. PlayDieAct sets it to the die
        /// clip length. If there is no die clip it stays at its old value (0 at first), and removal
        /// then happens on the next Update.
        /// </summary>
        protected float m_waitDeleteTime;
        /// <summary>
        /// Default hit-act slot, used when the hit config's hitActIndex is not positive. This class
        /// only reads it.
        /// </summary>
        protected int m_hitActIndex;
        /// <summary>
        /// Three tip channels. Normal-type text goes to the first, Crit-type text to the second,
        /// and every other type to the third.
        /// </summary>
        protected HurtNumTips m_normalHurtNumTips;
        protected HurtNumTips m_critHurtNumTips;
        protected HurtNumTips m_topHurtNumTips;
        /// <summary>
        /// Display slot passed with each floating text. It cycles 0..4 while any text is still
        /// showing and resets to 0 once all channels are idle.
        /// </summary>
        protected int m_hurtNumIndex;

        /// <summary>
        /// Skill started by UseSkill. The parameterless InterruptSkill stops this skill, and
        /// OnSkillEnd clears it only when it is the skill that ended.
        /// </summary>
        protected UnitSkill m_curSkill;
        /// <summary>
        /// Warning marks for each skill hit. A hit can hold several marks, one per warning type in
        /// its config.
        /// </summary>
        protected Dictionary<UnitSkillHit, List<SkillAreaMarkBase>> m_skillAreaDict = new Dictionary<UnitSkillHit, List<SkillAreaMarkBase>>();

        public override void Init(WorldObject worldObj)
        {
            base.Init(worldObj);
        }

        public override void DeInit()
        {
            // The HP bar and tips are released before base.DeInit, while the canvas helper can
            // still find them.
            if (m_unitHpBar != null)
            {
                DestroyHpBar();
            }

            DestroyHurtNumTips();

            base.DeInit();
        }

        public override void Update(float deltaTime)
        {
            base.Update(deltaTime);

            // Assumes the world object is a UnitObject. Otherwise the cast yields null and the
            // IsDead read throws.
            UnitObject unit = m_worldObj as UnitObject;
            if (unit.IsDead
                && !unit.CanRevive)
            {
                //死亡之后，过一定的时间来自动删除
                m_waitDeleteTime -= deltaTime;
                if (m_waitDeleteTime <= 0)
                {
                    // This runs on every frame once the countdown reaches zero or below, until the
                    // module removes the entity.
                    BattlePresentModule.Instance.RemoveEntity(this);
                }
            }
        }

        protected override void OnLoadedAsset()
        {
            base.OnLoadedAsset();

            // Both the animation and its relative playable are switched to manual update, so they
            // advance only when stepped by calling code.
            if (m_animation != null)
            {
                m_animation.m_updateMode = UniCore.PlayableAnimation.UpdateMode.ManualUpdate;
                if (m_animation.m_relativePA != null)
                {
                    m_animation.m_relativePA.m_updateMode = UniCore.PlayableAnimation.UpdateMode.ManualUpdate;
                }
            }
            else
            {
                GameLog.Sytabex.Debug("Entity:{0}没有动画组件PlayableAnimation", this.Name);
            }

            // Tips are created only after the asset loads. Before that, AddHurtNumInfo finds null
            // channels and shows nothing.
            InitHurtNumTips();
        }

        #region Move
        /// <summary>
        /// Unlike StopMove, this has no guard. Calling it while already moving runs OnStartMove
        /// again.
        /// </summary>
        public void StartMove()
        {
            m_isMoving = true;
            OnStartMove();

            //启用上半身动画分离，重置动画参数切换优先级
            ActiveUpBodyAnimFromMove = true;
        }

        public void StopMove()
        {
            if (m_isMoving)
            {
                m_isMoving = false;
                OnStopMove();

                //停止上半身动画分离，重置动画参数切换优先级
                ActiveUpBodyAnimFromMove = false;
            }
        }

        /// <summary>
        /// Picks a run clip and plays it at a speed scaled by the MoveSpeedPct property.
        /// MoveSpeedPct is stored in ten-thousandths, so 5000 gives 1 + 0.5 = 1.5x and -5000 gives
        /// 0.5x.
        /// </summary>
        public virtual void ChangeMoveDir(bool faceTarget, Vector3 moveDir, bool restartAnim)
        {
            //(1f + prop.MoveSpeedPct / 10000f)不是表示到底速度是多少，而是表示当前属性影响的速度百分比
            //比如当前是基础速度0x150，基础速度1.5，实际表现应该是2.5倍，即以2.5倍速来表现
            float pct = 1f + (m_worldObj as UnitObject).Prop.GetProp("MoveSpeedPct") / 10000f;

            // When the unit keeps facing its target, or the upper and lower body are not animated
            // separately, the forward run clip is always used.
            if (faceTarget || !EnableUpBodyAnimationSeparation)
            {
                PlayAnimation(GetAnimName("run"), pct, !EnableUpBodyAnimationSeparation, !restartAnim);
            }
            else
            {
                Vector3 curDir = this.transform.forward;
                // Angle on the XZ plane from the current facing to the move direction, with
                // positive values treated as left. Examples: 90 plays runLeft, -90 plays runRight,
                // 45 counts as left, -45 counts as right, and ±135 or beyond plays runBack.
                float angle = Vector2.SignedAngle(new Vector2(curDir.x, curDir.z), new Vector2(moveDir.x, moveDir.z));
                if (angle > -45f && angle < 45f) //前
                {
                    PlayAnimation(GetAnimName("run"), pct, !EnableUpBodyAnimationSeparation, !restartAnim);
                }
                else if (angle >= 45f && angle < 135f) //左
                {
                    PlayAnimation(GetAnimName("runLeft"), pct, !EnableUpBodyAnimationSeparation, !restartAnim);
                }
                else if (angle > -135f && angle <= -45) //右
                {
                    PlayAnimation(GetAnimName("runRight"), pct, !EnableUpBodyAnimationSeparation, !restartAnim);
                }
                else //后
                {
                    PlayAnimation(GetAnimName("runBack"), pct, !EnableUpBodyAnimationSeparation, !restartAnim);
                }
            }
        }
        #endregion

        #region 技能
        /// <summary>
        /// Order matters here. m_curSkill is set before the hook and the act, and warning marks for
        /// every hit of the skill are shown at cast time.
        /// </summary>
        public void UseSkill(UnitSkill skill)
        {
            m_curSkill = skill;
            OnPreUseSkill(skill);

            PlaySkillAct(skill);
            ShowSkillAreaMark(skill);
        }

        /// <summary>
        /// Passive skills only play their act. They do not become m_curSkill and get no marks, so
        /// the parameterless InterruptSkill leaves them running.
        /// </summary>
        public void TriggerPassiveSkill(UnitSkill skill)
        {
            PlaySkillAct(skill);
        }

        /// <summary>
        /// Plays the skill's act only when it names one, at the skill's SimulationSpeed. A setup
        /// callback gives the act its target point and target object.
        /// </summary>
        protected virtual void PlaySkillAct(UnitSkill skill)
        {
            SkillData sd = skill.GetSkillData();
            if (!string.IsNullOrEmpty(sd.ActName))
            {
                PlayAct(sd.ActName, sd.m_cfgSkill.canMove, (act) =>
                {
                    SkillParam sp = skill.GetSkillParam();
                    // tarPos is kept in hundredths of a unit, so a stored 250 becomes 2.5 world
                    // units.
                    act.TargetPosition = (Vector3)(sp.tarPos / (MnDouble)100);

                    // The list is emptied first so targets from an earlier play of the same act do
                    // not carry over. Only a target whose entity and GameObject both exist is
                    // added.
                    act.TargetList.Clear();
                    var tarUnitObj = skill.GetSkillParam().tarUnitObj;
                    if (tarUnitObj != null)
                    {
                        var entity = BattlePresentModule.Instance.GetEntity<Entity>(tarUnitObj.ID);
                        if (entity != null && entity.gameObject != null)
                        {
                            act.TargetList.Add(entity.gameObject);
                        }
                    }
                }, (float)skill.SimulationSpeed);
            }
        }

        /// <summary>
        /// Marks for hits created after the cast use the same showMark gate as ShowSkillAreaMark.
        /// </summary>
        public void OnCreateSkillHit(UnitSkill skill, UnitSkillHit skillHit, SkillParam sp)
        {
            if (!skill.CfgSkill.showMark)
            {
                return;
            }

            // This appends to the hit's mark list, so marks from cast time and from this call are
            // removed together by DestroySkillArea.
            CreateSkillAreaMark(skill, skillHit, sp);
        }

        /// <summary>
        /// A hit's warning marks disappear once the hit lands.
        /// </summary>
        public void OnTriggerSkillHit(UnitSkillHit skillHit)
        {
            DestroySkillArea(skillHit);
        }

        public void InterruptSkill()
        {
            if (m_curSkill != null)
            {
                InterruptSkill(m_curSkill, true);
            }
        }

        /// <summary>
        /// Stops the skill act with all of its events. An interruption from outside also shows fly
        /// text: config 54 when this is the local player's unit, and 4 otherwise. It does not clear
        /// m_curSkill or remove marks.
        /// </summary>
        public virtual void InterruptSkill(UnitSkill skill, bool isSelf)
        {
            //停止动作
            StopSkillAct(skill.GetSkillData().ActName, true);

            //被动打断要加竖线
            if (!isSelf)
            {
                AddHurtNumInfo(this.ID != PlayerModel.Instance.BattleID ? 4 : 54);
            }
        }

        /// <summary>
        /// 技能结束
        /// </summary>
        public virtual void OnSkillEnd(UnitSkill skill)
        {
            // The check keeps the ending of an older skill from dropping a newer skill that is
            // still current.
            if (m_curSkill == skill)
            {
                m_curSkill = null;
            }

            //停止动作
            StopSkillAct(skill.GetSkillData().ActName, false);

            //销毁技能范围标记
            List<UnitSkillHit> skillHitList = skill.GetSkillData().m_skillHits;
            // Removes the marks of every hit of the skill, including hits that never triggered.
            foreach (var skillHit in skillHitList)
            {
                DestroySkillArea(skillHit);
            }
        }

        /// <summary>
        /// An interrupt stops the whole act. A normal end calls StopActEvents with the listed
        /// presentation event types excluded, so those continue while the rest of the act's events
        /// stop. The set is rebuilt on each call.
        /// </summary>
        protected void StopSkillAct(string actName, bool interrupt)
        {
            if (interrupt)
            {
                StopAct(actName, true);
            }
            else
            {
                //去掉gameplay事件，保留动画表现事件
                HashSet<Type> ignoreTypeFilter = new HashSet<Type>();
                ignoreTypeFilter.Add(typeof(UniCore.Act.AnimationEvent));
                ignoreTypeFilter.Add(typeof(AnimationRemapNameEvent));
                ignoreTypeFilter.Add(typeof(ForbidPlayerControlEvent));
                ignoreTypeFilter.Add(typeof(ForbidUpBodyAnimEvent));
                ignoreTypeFilter.Add(typeof(ModelScaleEvent));
                ignoreTypeFilter.Add(typeof(HideHorseEvent));
                ignoreTypeFilter.Add(typeof(HideWeaponEvent));
                ignoreTypeFilter.Add(typeof(HideNodeEvent));
                StopActEvents(actName, ignoreTypeFilter);
            }
        }
        #endregion

        #region 技能;范围标记

        /// <summary>
        /// 显示准备技能的范围标记
        /// </summary>
        protected void ShowSkillAreaMark(UnitSkill skill)
        {
            // A unit with no scene object gets no marks. This guard exists only on the cast-time
            // path.
            if (gameObject == null)
            {
                return;
            }

            if (!skill.CfgSkill.showMark)
            {
                return;
            }

            List<UnitSkillHit> skillHitList = skill.GetSkillData().m_skillHits;
            foreach (var skillHit in skillHitList)
            {
                CreateSkillAreaMark(skill, skillHit, skill.GetSkillParam());
            }
        }

        /// <summary>
        /// warningTypes and warningParam are paired by index, and the loop stops at the shorter
        /// array. warningOffset is optional per index. Each entry is a ';'-separated list, so
        /// "300;60" becomes [300, 60].
        /// </summary>
        protected void CreateSkillAreaMark(UnitSkill skill, UnitSkillHit skillHit, SkillParam sp)
        {
            ConfSkillHit cfg = skillHit.HitData.m_cfgSkillHit;

            for (int i = 0; i < cfg.warningTypes.Length && i < cfg.warningParam.Length; ++i)
            {
                int type = cfg.warningTypes[i];
                int[] param = GameTool.ToIntArray(cfg.warningParam[i].Split(';'));
                int[] offset = null;
                if (i < cfg.warningOffset.Length)
                {
                    offset = GameTool.ToIntArray(cfg.warningOffset[i].Split(';'));
                }

                var mark = CreateSkillAreaMark(skill, sp, type, param, offset);
                if (mark != null)
                {
                    List<SkillAreaMarkBase> markList;
                    // The list is created on the first mark for this hit. A failed CreateMark adds
                    // nothing, so a hit may have no entry at all.
                    if (!m_skillAreaDict.TryGetValue(skillHit, out markList))
                    {
                        markList = new List<SkillAreaMarkBase>();
                        m_skillAreaDict[skillHit] = markList;
                    }
                    markList.Add(mark);
                }
            }
        }
        /// <summary>
        /// Builds one mark from MeshHelper, places it at the target point lifted slightly off the
        /// ground, turns it to the target direction, and then applies the optional offset.
        /// </summary>
        protected SkillAreaMarkBase CreateSkillAreaMark(UnitSkill skill, SkillParam sp, int scopeType, int[] scopeParam, int[] offset)
        {
            // Marks of units not on the local player's side take the enemy look.
            var mainPlayer = StageObject.Instance.GetWorldObject(PlayerModel.Instance.BattleID);
            // If the local player's unit is not found, the mark uses the non-enemy look.
            bool isEnemy = mainPlayer != null && skill.Caster.TeamBundleId != mainPlayer.TeamBundleId;
            SkillAreaMarkBase skillMark = Singleton<MeshHelper>.Instance.CreateMark(skill, scopeType, scopeParam, isEnemy);
            if (skillMark == null)
            {
                return null;
            }

            GameObject go = skillMark.gameObject;

            //提示标记上浮一点，以免和地面的z冲突
            Vector3 offsetPos = new Vector3(0, 0.1f, 0);
            SkillType skillType = (SkillType)skill.CfgSkill.type;
            switch (skillType)
            {
                case SkillType.MonsterSkill:
                    // Each monster skill type sits at its own height (0.25, 0.26 or 0.27) instead
                    // of the default 0.1, so overlapping marks of different types do not share a
                    // plane.
                    offsetPos.y = 0.25f;
                    break;
                case SkillType.MonsterSpecial:
                    offsetPos.y = 0.26f;
                    break;
                case SkillType.MonsterSuper:
                    offsetPos.y = 0.27f;
                    break;
                default:
                    break;
            }

            Vector3 tarPos = (Vector3)(sp.tarPos / (MnDouble)100);
            Vector3 tarDir = (Vector3)(sp.tarDir / (MnDouble)100);
            go.transform.position = tarPos + offsetPos;
            // A zero direction leaves the mark's forward as MeshHelper returned it, since a zero
            // vector cannot be normalized.
            if (tarDir != Vector3.zero)
            {
                go.transform.forward = tarDir.normalized;
            }

            // offset[0] is a distance in hundredths and offset[1] is an angle in degrees, negated
            // before rotation. For [200, 90], the direction is rotated by -π/2 rad, the mark moves
            // 2 units along it, and then faces it.
            if (offset != null && offset.Length >= 2)
            {
                Vector3 oriPosVec = go.transform.position;
                //0.0174532922519943即角度转弧度系数
                float angle = -offset[1] * Mathf.Deg2Rad;
                Vector3 curDir = (Vector3)MathHelper.RotateDir(go.transform.forward, angle);
                float curLen = 1.0f * offset[0] / 100;
                oriPosVec += curLen * curDir.normalized;
                go.transform.position = oriPosVec;
                go.transform.forward = curDir;
            }

            //显示提示
            go.SetActive(true);

            //提示后放在最后面
            go.transform.SetAsLastSibling();

            // Each new mark starts with the cancel style switched off.
            skillMark.SetCancelStyle(false);

            return skillMark;
        }

        /// <summary>
        /// Does nothing for a hit with no marks, so it is safe to call for every hit at skill end.
        /// </summary>
        protected void DestroySkillArea(UnitSkillHit skillHit)
        {
            List<SkillAreaMarkBase> markList;
            if (m_skillAreaDict.TryGetValue(skillHit, out markList))
            {
                foreach (var mark in markList)
                {
                    Singleton<MeshHelper>.Instance.DestroyMark(mark.gameObject);
                }
                m_skillAreaDict.Remove(skillHit);
            }
        }

        /// <summary>
        /// Returns every mark to MeshHelper and empties the dictionary. Die and ResetStatus use it.
        /// </summary>
        protected void DestroyAllSkillArea()
        {
            foreach (var item in m_skillAreaDict)
            {
                foreach (var mark in item.Value)
                {
                    Singleton<MeshHelper>.Instance.DestroyMark(mark.gameObject);
                }
            }
            m_skillAreaDict.Clear();
        }
        #endregion

        #region 血条UI
        /// <summary>
        /// Idempotent: an existing bar is kept.
        /// </summary>
        protected void InitHpBar()
        {
            if (m_unitHpBar != null)
            {
                return;
            }
            m_unitHpBar = CanvasStageHelper.Instance.AddUnitHpBar(this);
        }

        protected void DestroyHpBar()
        {
            if (m_unitHpBar == null)
            {
                return;
            }

            CanvasStageHelper.Instance.DestroyHpBar(m_unitHpBar);
            m_unitHpBar = null;
        }
        #endregion

        #region 表现


        protected virtual void OnPreUseSkill(UnitSkill skill)
        {
        }

        protected virtual void OnStartMove()
        {
        }

        /// <summary>
        /// Stops all four run variants, since ChangeMoveDir may have started any one of them.
        /// </summary>
        protected virtual void OnStopMove()
        {
            StopAnimation(GetAnimName("run"));
            StopAnimation(GetAnimName("runBack"));
            StopAnimation(GetAnimName("runLeft"));
            StopAnimation(GetAnimName("runRight"));
        }

        /// <summary>
        /// No hit act plays for zero amounts or armor mismatches. During Attack or Death states the
        /// act still plays, but its animation-type events are filtered out, so the current attack
        /// or death animation is not replaced.
        /// </summary>
        public virtual void OnHit(ConfSkillHit cfg, AmountInfo amount)
        {
            if (cfg.hitAct.Length == 0)
            {
                return;
            }

            if (amount.amount == 0 || amount.isSkillArmorNotMatch)
            {
                return;
            }

            //攻击和死亡过程中不播放受击动作
            HashSet<Type> ignoreTypeFilter = null;
            UnitObject unit = m_worldObj as UnitObject;
            if (unit.State.HasState(UnitStateKey.Attack)
                || unit.State.HasState(UnitStateKey.Death))
            {
                ignoreTypeFilter = new HashSet<Type>();
                ignoreTypeFilter.Add(typeof(UniCore.Act.AnimationEvent));
                ignoreTypeFilter.Add(typeof(AnimationRemapNameEvent));
                ignoreTypeFilter.Add(typeof(BindObjectAnimationEvent));
            }

            // cfg.hitActIndex is 1-based, and 0 or below falls back to m_hitActIndex. An
            // out-of-range index falls back to 0. For example, hitActIndex 3 with two acts gives
            // index 2, which becomes 0.
            int index = m_hitActIndex;
            if (cfg.hitActIndex > 0)
            {
                index = cfg.hitActIndex - 1;
            }
            if (index >= cfg.hitAct.Length)
                index = 0;
            string act = cfg.hitAct[index];
            if (!string.IsNullOrEmpty(act))
            {
                PlayHitAct(act, ignoreTypeFilter);
            }
        }

        /// <summary>
        /// Hit acts never allow movement, use no setup callback and play at normal speed.
        /// </summary>
        protected virtual void PlayHitAct(string actName, HashSet<Type> ignoreFilter)
        {
            PlayAct(actName, false, null, 1f, ignoreFilter);
        }

        /// <summary>
        /// After the clips are swapped, stand is replayed so the new clip shows, and a moving unit
        /// restarts its run.
        /// </summary>
        protected void ChangeAnimations(AnimationClip[] anims)
        {
            if (m_animation == null)
            {
                return;
            }
            m_animation.UpdateCommonClips(anims);
            OnChangeAnimations();
            if (m_isMoving)
            {
                PlayRunAnimation();
            }
        }

        protected virtual void OnChangeAnimations()
        {
            PlayAnimation(GetAnimName("stand"), 1.0f, !EnableUpBodyAnimationSeparation, false);
        }

        /// <summary>
        /// Always plays the forward run clip, even if a directional variant was playing, at the
        /// same speed scale as ChangeMoveDir.
        /// </summary>
        protected virtual void PlayRunAnimation()
        {
            float pct = 1f + (m_worldObj as UnitObject).Prop.GetProp("MoveSpeedPct") / 10000f;
            PlayAnimation(GetAnimName("run"), pct, !EnableUpBodyAnimationSeparation, true);
        }

        public void CreateBloodBall(BloodBall ball)
        {
            BloodBallEffect foundEffect;
            for (int i = 0; i < m_bloodBallList.Count; ++i)
            {
                foundEffect = m_bloodBallList[i];
                if (foundEffect.IsSame(ball))
                {
                    foundEffect.UpdateNums();
                    return;
                }
            }

            foundEffect = new BloodBallEffect();
            // The effect is attached under this unit's transform, so it requires the scene object
            // to exist.
            foundEffect.Init(ball, this.gameObject.transform);
            m_bloodBallList.Add(foundEffect);
        }

        /// <summary>
        /// A ball with no matching effect is ignored here. It is not created.
        /// </summary>
        public void UpdateBloodBall(BloodBall ball)
        {
            for (int i = 0; i < m_bloodBallList.Count; ++i)
            {
                BloodBallEffect foundEffect = m_bloodBallList[i];
                if (foundEffect.IsSame(ball))
                {
                    foundEffect.UpdateNums();
                    break;
                }
            }
        }

        /// <summary>
        /// Only the first matching effect is released and removed.
        /// </summary>
        public void DeleteBloodBall(BloodBall ball)
        {
            for (int i = 0; i < m_bloodBallList.Count; ++i)
            {
                BloodBallEffect foundEffect = m_bloodBallList[i];
                if (foundEffect.IsSame(ball))
                {
                    foundEffect.DeInit();
                    m_bloodBallList.RemoveAt(i);
                    break;
                }
            }

        }

        /// <summary>
        /// Plays the die clip, which also sets the deletion countdown. It then releases every
        /// blood-ball effect and removes all warning marks.
        /// </summary>
        public void Die()
        {
            PlayDieAct();

            if (m_bloodBallList.Count > 0)
            {
                for (int i = 0; i < m_bloodBallList.Count; ++i)
                {
                    m_bloodBallList[i].DeInit();
                }
                m_bloodBallList.Clear();
            }

            DestroyAllSkillArea();
        }

        /// <summary>
        /// With no animation component or no die clip, nothing plays and m_waitDeleteTime is left
        /// unchanged.
        /// </summary>
        protected virtual void PlayDieAct()
        {
            if (m_animation != null)
            {
                AnimationClip deathClip = m_animation.GetClip(GetAnimName("die"));
                if (deathClip != null)
                {
                    PlayAnimation(deathClip, 1.0f, false, true);
                    m_waitDeleteTime = deathClip.length;
                }
            }
        }

        /// <summary>
        /// Stopping the die animation lets other clips take over again. The HP bar is shown only if
        /// one exists.
        /// </summary>
        public virtual void Revive()
        {
            StopAnimation(GetAnimName("die"));
            if (m_unitHpBar != null)
            {
                m_unitHpBar.Show(true);
            }
        }

        /// <summary>
        /// The base deletion runs for a living unit, or for a dead one whose wait time is exactly
        /// 0. Otherwise it is skipped.
        /// </summary>
        public override void OnDeleteObject()
        {
            UnitObject unit = m_worldObj as UnitObject;
            if (!unit.IsDead || m_waitDeleteTime == 0)
            {
                base.OnDeleteObject();
            }
        }

        public virtual void OnEnterSpasticity(int spasticityTime)
        {
            // The animation is paused while the unit is stunned, and OnRemoveSpasticity resumes
            // it.
            if (m_animation != null)
                m_animation.NeedPauseAnim = true;
        }

        public virtual void OnRemoveSpasticity()
        {
            if (m_animation != null)
                m_animation.NeedPauseAnim = false;
        }
        #endregion
        #region 工具方法
        /// <summary>
        /// Every animation name in this class passes through this override point. Act names do not.
        /// </summary>
        public virtual string GetAnimName(string name)
        {
            return name;
        }
        #endregion
        #region 属性

        public bool IsMoving
        {
            get { return m_isMoving; }
        }

        public void UpdateArmorShow(int armorType)
        {
            if (m_unitHpBar != null)
            {
                m_unitHpBar.UpdateSelectArmor(armorType);
            }
        }

        public int GetMaxHp()
        {
            // Reads the HpMax property straight from the world object.
            return (m_worldObj as UnitObject).Prop.GetProp("HpMax");
        }
        #endregion

        public override void ResetStatus()
        {
            // Warning marks are cleared after the base reset.
            base.ResetStatus();
            DestroyAllSkillArea();
        }

        #region 伤害飘字
        protected void InitHurtNumTips()
        {
            // The second argument set is the only one with the third flag true, and the normal and
            // top channels share the same flags.
            m_normalHurtNumTips = CanvasStageHelper.Instance.AddHurtNumTips(this, false, false);
            m_critHurtNumTips = CanvasStageHelper.Instance.AddHurtNumTips(this, false, true);
            m_topHurtNumTips = CanvasStageHelper.Instance.AddHurtNumTips(this, false, false);
        }

        protected void DestroyHurtNumTips()
        {
            if (m_normalHurtNumTips != null)
            {
                CanvasStageHelper.Instance.DestroyHurtNumTips(m_normalHurtNumTips);
            }

            if (m_critHurtNumTips != null)
            {
                CanvasStageHelper.Instance.DestroyHurtNumTips(m_critHurtNumTips);
            }

            if (m_topHurtNumTips != null)
            {
                CanvasStageHelper.Instance.DestroyHurtNumTips(m_topHurtNumTips);
            }
        }

        /// <summary>
        /// Game 里面的接口，配置id的伤害飘字类型需要使用AddHurtNumInfo(int sn, int value = Int32.MinValue)接口，而不是这个接口
        /// </summary>
        public void AddAmountInfo(AmountInfo info)
        {
            // The local player's unit shows one status label (invulnerable 52, armor mismatch 53
            // or crit 51, in that priority), plus a number when amount is above 0. Heals use 7,
            // crit skill or attack damage uses 6, and other damage uses 5. Other units get only
            // the status label (2, 3 or 1) and no number.
            bool isSelf = this.ID == PlayerModel.Instance.BattleID;
            if (isSelf)
            {
                //0伤显示置于暴击后，以确保玩家可见
                if (info.isGod)
                {
                    AddHurtNumInfo(52);
                }
                else if (info.isSkillArmorNotMatch)
                {
                    AddHurtNumInfo(53);
                }
                else if (info.isCrit)
                {
                    AddHurtNumInfo(51);
                }

                //伤害数值
                if (info.amount > 0)
                {
                    if (info.type == AmountType.AddHp)
                    {
                        AddHurtNumInfo(7, info.amount);
                    }
                    else if (info.type == AmountType.SkillDamage
                        || info.type == AmountType.AttackDamage)
                    {
                        if (info.isCrit)
                        {
                            AddHurtNumInfo(6, info.amount);
                        }
                        else
                        {
                            AddHurtNumInfo(5, info.amount);
                        }
                    }
                }
            }
            else
            {
                if (info.isGod)
                {
                    AddHurtNumInfo(2);
                }
                else if (info.isSkillArmorNotMatch)
                {
                    AddHurtNumInfo(3);
                }
                else if (info.isCrit)
                {
                    AddHurtNumInfo(1);
                }
            }
        }

        /// <summary>
        /// value 为  Int32.MinValue 时，不添加额外数值
        /// 该接口支持     飘字\..\伤害数值\..\获得奖励
        /// </summary>
        public void AddHurtNumInfo(int sn, int value = Int32.MinValue)
        {
            // An unknown config id shows nothing. When a value is given, the formatted number
            // replaces the configured text, and the color comes from the config's HTML color
            // string.
            ConfBattleFlyText cfg = ConfBattleFlyText.Get(sn);
            if (cfg != null)
            {
                Color c;
                ColorUtility.TryParseHtmlString(cfg.color, out c);
                string content = cfg.text;
                if (value != Int32.MinValue)
                {
                    content = StringUtils.FormatNumber(value);
                }
                AddHurtNumInfo((HurtNumInfo.HurtNumType)cfg.type, c, content);
            }
        }

        /// <summary>
        /// Text goes to the channel for its type. The shared slot index advances only while some
        /// channel is still showing text, so texts that overlap get different slots, for example 3,
        /// then 4, then 0.
        /// </summary>
        public void AddHurtNumInfo(HurtNumInfo.HurtNumType type, Color color, string content)
        {
            HurtNumTips numTips = null;
            if (type == HurtNumInfo.HurtNumType.Normal)
            {
                numTips = m_normalHurtNumTips;
            }
            else if (type == HurtNumInfo.HurtNumType.Crit)
            {
                numTips = m_critHurtNumTips;
            }
            else
            {
                numTips = m_topHurtNumTips;
            }

            if (numTips != null)
            {
                // All three channels are read here. They are created together in InitHurtNumTips,
                // so one being non-null implies all are.
                if (m_normalHurtNumTips.HasActiveItem || m_critHurtNumTips.HasActiveItem || m_topHurtNumTips.HasActiveItem)
                {
                    m_hurtNumIndex = (m_hurtNumIndex + 1) % 5;
                }
                else
                {
                    m_hurtNumIndex = 0;
                }
                numTips.AddHurtInfo(type, color, content, m_hurtNumIndex);
            }
        }
        #endregion

        #region Buff

        public void AddBuff(UnitBuff buff)
        {
            PlayBuffAct(buff);
            // The buff act starts before the buff's fly texts.
            PlayBuffHurtNumInfo(buff);
        }

        public void RemoveBuff(UnitBuff buff)
        {
            // Stops every act the buff config lists, whatever the current stack count.
            StopBuffAct(buff);
        }

        public void UpdateBuffMultiNum(UnitBuff buff, int oldMultiNum, int newMultiNum)
        {
            //叠加buff触发的动作
            OnUpdateBuffMultiNumAct(buff, oldMultiNum, newMultiNum);

            //叠加成功后再飘字，否则叠满了还飘会有问题
            if (newMultiNum > oldMultiNum)
            {
                // Text appears only when the stack count actually rose. A refresh at the cap, or a
                // drop, shows nothing.
                PlayBuffHurtNumInfo(buff);
            }
        }

        protected virtual void PlayBuffAct(UnitBuff buff)
        {
            // A newly added buff uses the act for stack count 0.
            string actName = buff.GetActName(0);
            if (!string.IsNullOrEmpty(actName))
            {
                PlayAct(actName, false);
            }
        }

        protected virtual void StopBuffAct(UnitBuff buff)
        {
            //buff加新动作之前，强行移除旧动作，以确保相应的换装buff正确
            var listActName = buff.CfgBuff.actName;
            foreach (var actName in listActName)
            {
                // Each act named in the config is stopped, including acts that never started.
                StopAct(actName);
            }
        }

        /// <summary>
        /// The act is swapped only when the new stack count maps to a different act name. The old
        /// act is stopped before the new one starts.
        /// </summary>
        protected virtual void OnUpdateBuffMultiNumAct(UnitBuff buff, int oldMultiNum, int newMultiNum)
        {
            string oldActName = buff.GetActName(oldMultiNum);
            string newActName = buff.GetActName(newMultiNum);
            if (oldActName != newActName)
            {
                if (!string.IsNullOrEmpty(oldActName))
                {
                    StopAct(oldActName, false);
                }
                if (!string.IsNullOrEmpty(newActName))
                {
                    PlayAct(newActName, false);
                }
            }
        }

        protected void PlayBuffHurtNumInfo(UnitBuff buff)
        {
            // Each configured fly-text id is shown in order, with no numeric value.
            var sns = buff.CfgBuff.battleFlyTextSn;
            if (sns.Length > 0)
            {
                foreach (int sn in sns)
                {
                    AddHurtNumInfo(sn);
                }
            }
        }
        #endregion
    }
}
