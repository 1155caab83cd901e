/*
 * Runs one skill of a unit, both as a timed cast and as a passive effect. Init binds the unit and
 * config and must come before anything else, because the other methods read m_skillData. Start
 * resets per-cast state, and each Update then scales the tick by attack speed, counts down the
 * cooldown, steps the cast timeline and advances delayed hits. The timeline fires hits at their
 * trigger times, queues delayed hits, runs attack moves and ends first the cast phase and then the
 * skill. Passive skills instead enter through CheckPassiveSkill, which filters the event and then
 * runs the skill hits on self or on targets.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using XLua;

namespace SoltaDor
{
	[Hotfix]
	public class UnitSkill
	{
		/// <summary>
		/// Per-cast flags. Start clears them all, while index keeps counting up, so each cast gets
		/// a new value.
		/// </summary>
		public class StatusInfo
		{
			public bool start;
			public bool casting;
			public bool isHitTarget;
			public bool isCorrectArmorHit;
			public bool hasGetEnergy;
			public bool hasHitTargetTriggered;
			public int index;
			public bool isCrit;

			public void Start()
			{
				start = true;
				casting = true;
				isHitTarget = false;
				isCorrectArmorHit = false;
				hasGetEnergy = false;
				hasHitTargetTriggered = false;
				index++;
				isCrit = false;
			}

		}

		/// <summary>
		/// 延时技能结构，包括技能，逻辑参数，已进行时间
		/// </summary>
		private class DelayUnitSkillHit
		{
			public UnitSkillHit skillHit;
			public SkillParam skillParam;
			public int time;
		}

		#region 字段属性

		/// <summary>
		/// Caster unit. Every state, prop, move and message call goes through it.
		/// </summary>
		private UnitObject m_unitObj;
		private SkillData m_skillData;
		/// <summary>
		/// Delayed-hit configs already queued during the current cast, so each one is queued at
		/// most once per cast. Start clears it.
		/// </summary>
		private HashSet<ConfSkillHit> m_delaySkillHitTrigger = new HashSet<ConfSkillHit>();
		/// <summary>
		/// 发射点延时施放技能任务列表
		/// </summary>
		private List<DelayUnitSkillHit> m_delaySkillHits = new List<DelayUnitSkillHit>();
		[DoNotToLua] public bool IsEnable { get; set; }
		/// <summary>
		/// Milliseconds of scaled time since Start, compared against trigger, cast-end and total
		/// times.
		/// </summary>
		private int m_curTime;
		/// <summary>
		/// Remaining cooldown. It starts at initCoolTime from Init and is reset to the full
		/// cooldown on Start and on a successful passive.
		/// </summary>
		private int m_coolTime;
		/// <summary>
		/// Shared targeting data that timeline hits, passive hits and delayed hits all receive.
		/// </summary>
		private SkillParam m_skillParam = new SkillParam();
		private MnDouble m_simulationSpeed = 1;
		/// <summary>
		/// Index of the next attack move to run. Start resets it to 0.
		/// </summary>
		public int m_attackMoveIndex;
		private StatusInfo m_status = new StatusInfo();
		[DoNotToLua] public int Level { get; set; }
		// 记录当前使用的技能的基础配置
		[DoNotToLua] public ConfSkill CfgSkill { get; private set; }
		[DoNotToLua] public UnitSkill CritSkill { get; set; } // 暴击技能
		#endregion

		#region 初始化和基础逻辑

		public void Init(UnitObject unitObj, ConfSkill cfgSkill, int level, bool isEnable)
		{
			m_unitObj = unitObj;
			Level = level;
			IsEnable = isEnable;
			CfgSkill = cfgSkill;
			m_skillData = new SkillData(this, cfgSkill);
			m_coolTime = cfgSkill.initCoolTime;
		}

		/// <summary>
		/// Calls m_status.Start first, so the start and casting flags are set before Update reads
		/// them. Clearing each hit's Trigger flag lets every hit fire again on this cast.
		/// </summary>
		public void Start()
		{
			m_status.Start();

			m_curTime = 0;
			m_attackMoveIndex = 0;
			// The cooldown begins counting from the moment the cast starts, not from when it ends.
			m_coolTime = m_skillData.CoolTime;
			m_delaySkillHitTrigger.Clear();
			for (int j = 0; j < m_skillData.m_skillHits.Count; j++)
			{
				m_skillData.m_skillHits[j].Trigger = false;
			}
			//禁止旋转和切换其他技能
			if (CfgSkill.castEndTime > 0)
			{
				m_unitObj.State.SetState(UnitStateKey.SkillCasting);
			}
			if (CfgSkill.type == (int) SkillType.Normal)
			{
				m_unitObj.State.SetState(UnitStateKey.NormalAttack);
			}
			// The MoveAttack state and moveSpeedPct set here are undone in OnSkillEnd, which
			// resets the base move speed to 10000.
			if (CanMove)
			{
				m_unitObj.State.SetState(UnitStateKey.MoveAttack);
				m_unitObj.Prop.SetBaseMoveSpeed(CfgSkill.moveSpeedPct);
			}
		}

		/// <summary>
		/// 更新技能，玩家状态属性
		/// </summary>
		private void UpdateSimulationSpeed()
		{
			// 现公式变为 1+总速度（假如有100% 攻速）
			m_simulationSpeed = 1 + (MnDouble) m_unitObj.Prop.GetProp("AtkSpeed") / 10000;
			if (m_unitObj is PlayerObject)
			{
				if (CfgSkill.type == (int) SkillType.Normal)
				{
					m_simulationSpeed += GetSpeedPct("NormalSkillSpeed");
				}
				else if (CfgSkill.type == (int) SkillType.Weapon)
				{
					m_simulationSpeed += GetSpeedPct("WeaponSkillSpeed");
				}
			}
		}

		/// <summary>
		/// Only NormalSkillSpeed and WeaponSkillSpeed get a talent bonus added; any other name
		/// returns just the prop.
		/// </summary>
		private MnDouble GetSpeedPct(string propName)
		{
			var pct = (MnDouble) m_unitObj.Prop.GetProp(propName) / 10000;
			var talent = m_unitObj.Talent;
			if (talent != null && talent.IsEnable)
			{
				TalentEffectType type = TalentEffectType.None;
				if (propName == "NormalSkillSpeed")
				{
					type = TalentEffectType.NormalSkillSpeed;
				}
				else if (propName == "WeaponSkillSpeed")
				{
					type = TalentEffectType.WeaponSkillSpeed;
				}
				if (type != TalentEffectType.None)
				{
					pct += (MnDouble) talent.GetSingleProp(type) / 10000;
				}
			}
			return pct;
		}

		/// <summary>
		/// Update的时候会计算模拟速度，作用于逻辑上
		/// deltatime：逻辑上的耗时速度，经过模拟速度计算后，再进行下一步的操作
		/// </summary>
		public void Update(int deltaTime)
		{
			UpdateSimulationSpeed();

			int time = deltaTime;
			// The cast is truncated to int: for example, 33 ms at speed 1.5 becomes 49.
			deltaTime = (int) (deltaTime * m_simulationSpeed);
			if (m_coolTime > 0)
			{
				int dt = deltaTime;
				// A player's weapon skill cools down on unscaled time, so attack speed does not
				// shorten its cooldown.
				if (m_unitObj is PlayerObject && CfgSkill.type == (int) SkillType.Weapon)
				{
					dt = time;
				}
				m_coolTime = Math.Max(m_coolTime - dt, 0);
			}
			if (m_status.start)
			{
				UpdateCasting(deltaTime);
			}
			// Delayed hits advance even after the skill has ended, so hits queued during a cast
			// still land.
			UpdateDelaySkillHit(deltaTime);
		}

		/// <summary>
		/// 技能前摇阶段的帧循环
		/// 在从Start赋值0，调用Update迭代，调用UpdateCasting，依次加上deltaTime进行计算
		/// </summary>
		public void UpdateCasting(int deltaTime)
		{
			// 更新当前技能持续时间
			m_curTime += deltaTime;
			// m_curTime still advances for an inactive skill, but none of its timeline runs,
			// including the end checks.
			if (!IsActiveSkill)
			{
				return;
			}

			UpdateParamsInMoving();

			// 技能开始了才可能开始命中检测
			for (int i = 0; i < m_skillData.m_skillHits.Count; ++i)
			{
				UnitSkillHit skillHit = m_skillData.m_skillHits[i];
				// A large delta can pass several trigger times at once; each of those hits then
				// fires in the same tick, once per cast.
				if (!skillHit.Trigger && m_curTime >= skillHit.TriggerTime)
				{
					skillHit.Trigger = true;
					skillHit.Execute(m_skillParam);
				}
			}

			// 生成的延时子弹命中列表
			for (int i = 0; i < m_skillData.m_delaySkillHits.Count; ++i)
			{
				ConfSkillHit pretrigger = m_skillData.m_delaySkillHits[i];
				if (m_curTime >= pretrigger.pretriggerTime && !m_delaySkillHitTrigger.Contains(pretrigger))
				{
					m_delaySkillHitTrigger.Add(pretrigger);

					UnitSkillHit skillHit = new UnitSkillHit(this, pretrigger);
					m_delaySkillHits.Add(new DelayUnitSkillHit
					{
						skillHit = skillHit,
						skillParam = m_skillParam,
						time = m_curTime - deltaTime
					});
					Messenger<long, UnitSkill, UnitSkillHit, SkillParam>.Broadcast(1111, m_unitObj.ID, this, skillHit, m_skillParam);
				}
			}

			UpdateAttackMove(deltaTime);

			if (m_skillParam.lockTarget && m_skillParam.tarUnitObj != null && !m_skillParam.tarUnitObj.IsDead)
			{
				m_unitObj.transform.SetFaceTarget(m_skillParam.tarUnitObj.transform.Position, true);
				if (m_unitObj.IsMoving)
				{
					m_unitObj.GetUnitMove().OnMoveDirChange(false, false);
				}
			}

			// 检测施法阶段是否已经结束
			if (m_status.casting && m_curTime >= m_skillData.CastEndTime)
			{
				OnCastEnd(false);
			}

			// 检测技能在终止状态下的处理
			if (m_curTime >= m_skillData.TotalTime)
			{
				// OnSkillEnd returns early once start is false, so reaching TotalTime again in a
				// later tick does nothing.
				OnSkillEnd(false);
			}
		}

		private void UpdateParamsInMoving()
		{
			if (m_unitObj.IsMoving)
			{
				// For skills other than DragPos, the target position follows the caster while it
				// moves, and the direction is re-aimed at the target unit. DragPos keeps its
				// chosen position and only updates the direction to it.
				if (m_skillData.OperateType != SkillOperateType.DragPos)
				{
					m_skillParam.tarPos = m_unitObj.transform.Position;
					// 丢技能过程中计算朝向
					if (m_skillParam.tarUnitObj != null && m_skillParam.tarUnitObj.transform.Position != m_skillParam.tarPos)
					{
						m_skillParam.tarDir = m_skillParam.tarUnitObj.transform.Position - m_skillParam.tarPos;
					}
				}
				else if (m_skillParam.tarUnitObj != null && m_skillParam.tarPos != m_unitObj.transform.Position)
				{
					m_skillParam.tarDir = m_skillParam.tarPos - m_unitObj.transform.Position;
				}
			}
		}

		private void UpdateDelaySkillHit(int deltaTime)
		{
			if (m_delaySkillHits.Count == 0)
			{
				return;
			}

			int i = 0;
			// A hit that fires is removed, and i is not increased, so the element that shifts into
			// slot i is checked in the same pass.
			while (i < m_delaySkillHits.Count)
			{
				DelayUnitSkillHit delayUnitSkillHit = m_delaySkillHits[i];
				delayUnitSkillHit.time += deltaTime;
				if (delayUnitSkillHit.time >= delayUnitSkillHit.skillHit.TriggerTime)
				{
					delayUnitSkillHit.skillHit.Execute(delayUnitSkillHit.skillParam);
					m_delaySkillHits.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

		[DoNotToLua]
		public bool IsActiveSkill
		{
			get
			{
				return CfgSkill.active;
			}
		}

		/// <summary>
		/// 检查该技能自己当前情况下是否可以触发某事件的被动效果
		/// </summary>
		public void CheckPassiveSkill(PassiveSkillEvent et, SkillParam sp)
		{
			ConfSkill passive = CfgSkill;

			if ((int)et != passive.passiveEvent)
			{
				return;
			}
			if (passive.targetFriend == (int)PassiveTargetFriend.ExtDamageEnemy && sp.m_targetList == null)
			{
				return;
			}

			if (passive.detectSkillType != 0)
			{
				if (sp.skill == null)
				{
					return;
				}
				if (passive.detectSkillType != sp.skill.CfgSkill.type)
				{
					return;
				}
			}

			if (passive.detectPct != 0 && Singleton<StageRandom>.Instance.NextInt() >= passive.detectPct)
			{
				return;
			}

			int detectNum = GetDetectNum(passive);
			if (detectNum > 0)
			{
				if (et == PassiveSkillEvent.SkillEnd)
				{
					int count = m_unitObj.GetSkillUseCountByType((SkillType)passive.detectSkillType);
					// With detectNum 3, counts 3 and 6 pass while 1, 2 and 4 return; a count of 0
					// also passes.
					if (count != 0 && count % detectNum != 0)
					{
						return;
					}
				}
				else if (et == PassiveSkillEvent.SkillHitTarget)
				{
					int count = m_unitObj.GetSkillHitTargetCountByType((SkillType)passive.detectSkillType);
					if (count != 0 && count % detectNum != 0)
					{
						return;
					}
				}
				else if (et == PassiveSkillEvent.SkillHitTargetPerHit)
				{
					int count = m_unitObj.GetSkillHitTargetPerHitCountByType((SkillType)passive.detectSkillType);
					if (count != 0 && count % detectNum != 0)
					{
						return;
					}
				}
			}

			if (passive.detectSelfBuff.Length >= 2 && !UnitBuffProxy.HasBuff(m_unitObj, passive.detectSelfBuff[0], passive.detectSelfBuff[1]))
			{
				return;
			}

			bool executeSuccess = false;

			// 目标选择为自己
			if (passive.targetFriend == (int)PassiveTargetFriend.Self)
			{
				m_skillParam.tarUnitObj = m_unitObj;
				m_skillParam.tarPos = m_unitObj.transform.Position;
				m_skillParam.tarDir = m_unitObj.transform.Forward;
				m_skillParam.createObj = m_unitObj;
				executeSuccess = ExecutePassiveLogic(m_unitObj, m_skillParam);
			}
			else if (passive.redetectTarget > 0) // 需要对目标重新检测进行二次技能效果
			{
				UnitObject tarUnitObj = null;
				if (passive.redetectTarget == 1) // 以自身为中心，检测目标列表
				{
					tarUnitObj = m_unitObj;
				}
				else if (passive.redetectTarget == 2) // 以受击单位为中心，检测目标列表
				{
					// This uses the first unit of the event's target list as the center of the new
					// detection.
					tarUnitObj = sp.m_targetList[0];
				}
				if (tarUnitObj == null)
				{
					return;
				}
				m_skillParam.tarPos = tarUnitObj.transform.Position;
				m_skillParam.tarDir = m_unitObj.transform.Forward;
				m_skillParam.createObj = m_unitObj;
				m_skillParam.m_targetHurtInfos = sp.m_targetHurtInfos;
				executeSuccess = ExecutePassiveLogic(null, m_skillParam);
			}
			else
			{
				// 默认目标选择自己，为了让非伤害类技能生效
				m_skillParam.tarUnitObj = m_unitObj;
				m_skillParam.tarPos = m_unitObj.transform.Position;
				m_skillParam.tarDir = m_unitObj.transform.Forward;
				m_skillParam.createObj = m_unitObj;
				// First, only the self-targeted hits run on the caster. The loop below then runs
				// the other hits on each target that passes the target-buff check.
				executeSuccess = ExecutePassiveLogic(m_unitObj, m_skillParam, true);
				// 默认目标选择groupList
				foreach (UnitObject target in sp.m_targetList)
				{
					if (passive.detectTargetBuff.Length >= 2 && !UnitBuffProxy.HasBuff(target, passive.detectTargetBuff[0], passive.detectTargetBuff[1]))
					{
						continue;
					}
					m_skillParam.tarUnitObj = target;
					m_skillParam.tarPos = target.transform.Position;
					m_skillParam.tarDir = target.transform.Position - m_unitObj.transform.Position;
					m_skillParam.createObj = m_unitObj;
					m_skillParam.m_targetHurtInfos = sp.m_targetHurtInfos;
					if (ExecutePassiveLogic(target, m_skillParam, false, true))
					{
						executeSuccess = true;
					}
				}
			}

			if (executeSuccess)
			{
				// Only a passive that actually executed a hit restarts the full cooldown and sends
				// the message.
				m_coolTime = m_skillData.CoolTime;
				Messenger<long, UnitSkill>.Broadcast(1110, m_unitObj.ID, this);
			}
		}

		/// <summary>
		/// The talent can lower the count. The result is clamped at 0, and a count of 0 turns off
		/// the use-count filter in CheckPassiveSkill.
		/// </summary>
		private int GetDetectNum(ConfSkill cfgSkill)
		{
			int detectNum = cfgSkill.detectNum;
			UnitTalent talent = m_unitObj.Talent;
			if (talent != null && talent.IsEnable)
			{
				detectNum += talent.GetSingleValue(TalentEffectType.SkillDetectNum, cfgSkill);
			}
			return Math.Max(detectNum, 0);
		}

		/// <summary>
		/// Each hit gets unitObj as its TargetObject, even null. The result is true if at least one
		/// hit's Execute returns true.
		/// </summary>
		private bool ExecutePassiveLogic(UnitObject unitObj, SkillParam sp, bool onlySelf = false, bool excludeSelf = false)
		{
			bool result = false;
			for (int j = 0; j < m_skillData.m_skillHits.Count; j++)
			{
				UnitSkillHit skillHit = m_skillData.m_skillHits[j];
				if (onlySelf && skillHit.HitData.m_cfgSkillHit.targetFriend != (int)PassiveTargetFriend.Self)
				{
					continue;
				}
				if (excludeSelf && skillHit.HitData.m_cfgSkillHit.targetFriend == (int)PassiveTargetFriend.Self)
				{
					continue;
				}
				skillHit.TargetObject = unitObj;
				if (skillHit.Execute(sp))
				{
					result = true;
				}
			}
			return result;
		}

		[DoNotToLua]
		public UnitObject Caster
		{
			get
			{
				return m_unitObj;
			}
		}

		[DoNotToLua]
		public void SetSkillParam(SkillParam param)
		{
			m_skillParam = param;
		}

		[DoNotToLua]
		public SkillParam GetSkillParam()
		{
			return m_skillParam;
		}

		/// <summary>
		/// 更新攻击过程中的移动
		/// </summary>
		private void UpdateAttackMove(int deltaTime)
		{
			List<AttackMoveInfo> attackMoveInfoList = m_skillData.m_attackMoveInfoList;
			if (attackMoveInfoList.Count <= 0)
			{
				return;				
			}
			// Moves run in list order, and the loop stops at the first one whose start time is
			// still ahead, so a later entry never runs before an earlier one.
			while (m_attackMoveIndex < attackMoveInfoList.Count)
			{
				AttackMoveInfo attackMove = attackMoveInfoList[m_attackMoveIndex];
				if (m_curTime >= attackMove.startTime)
				{
					if (attackMove.type == AttackMoveInfo.MoveType.StaticPosition)
					{
						m_unitObj.Move(m_unitObj.transform.Forward, attackMove.distance, attackMove.totalTime, m_simulationSpeed, m_skillData.m_cfgSkill.attackMoveIgnoreCollision);
					}
					else if (attackMove.type == AttackMoveInfo.MoveType.DynamicPosition)
					{
						// A dynamic move covers the whole distance to tarPos within totalTime,
						// scaled by the current simulation speed.
						MnVector3 v = m_skillParam.tarPos - m_unitObj.transform.Position;
						m_unitObj.Move(v, v.magnitude, attackMove.totalTime, m_simulationSpeed, m_skillData.m_cfgSkill.attackMoveIgnoreCollision);
					}

					m_attackMoveIndex++;
				}
				else
				{
					break;
				}
			}
			// After moving, a skill other than DragPos re-anchors tarPos on the caster's new
			// position.
			if (m_skillData.OperateType != SkillOperateType.DragPos)
			{
				m_skillParam.tarPos = m_unitObj.transform.Position;
			}
		}

		[DoNotToLua]
		public int CoolTime
		{
			get
			{
				return m_coolTime;
			}
			set
			{
				m_coolTime = value;
			}
		}

		[DoNotToLua]
		public int CoolTimeTotal
		{
			get
			{
				return m_skillData.CoolTime;
			}
		}

		[DoNotToLua]
		public bool IsCooling
		{
			get
			{
				return m_coolTime > 0;
			}
		}

		/// <summary>
		/// Clamped at 0, so a large reduction simply ends the cooldown.
		/// </summary>
		[DoNotToLua]
		public void ReduceCoolTime(int time)
		{
			m_coolTime = Math.Max(m_coolTime - time, 0);
		}

		/// <summary>
		/// This clears the SkillCasting state that Start set when castEndTime is positive.
		/// </summary>
		private void OnCastEnd(bool interrupt, UnitSkill interruptSkill = null)
		{
			m_status.casting = false;
			//解除禁止旋转和切换其他技能
			m_unitObj.State.RemoveState(UnitStateKey.SkillCasting);
			m_unitObj.OnSkillCastEnd(this, interrupt, interruptSkill);
		}

		/// <summary>
		/// The start guard makes this run at most once per cast, whether it was reached by time or
		/// by Interrupt. It also raises the SkillEnd passive event on the unit.
		/// </summary>
		private void OnSkillEnd(bool interrupt, UnitSkill interruptSkill = null)
		{
			if (!m_status.start)
			{
				return;
			}
			m_status.start = false;

			if (CfgSkill.type == (int) SkillType.Normal)
			{
				m_unitObj.State.RemoveState(UnitStateKey.NormalAttack);
			}
			if (CanMove)
			{
				m_unitObj.State.RemoveState(UnitStateKey.MoveAttack);
				m_unitObj.Prop.SetBaseMoveSpeed(10000);
			}

			m_unitObj.OnSkillEnd(this, interrupt, interruptSkill);
			Messenger<long, UnitSkill>.Broadcast(1115, m_unitObj.ID, this);
			m_unitObj.CheckPassiveSkill(PassiveSkillEvent.SkillEnd, new SkillParam
			{
				skill = this
			});
		}

		[DoNotToLua]
		public bool CanMove
		{
			get
			{
				return m_skillData.m_cfgSkill.canMove;
			}
		}

		[DoNotToLua]
		public void Interrupt(UnitSkill interruptSkill, bool isSelf)
		{
			// Movement is stopped only if at least one attack move has already begun.
			if (m_skillData.m_attackMoveInfoList.Count > 0 && m_attackMoveIndex > 0)
			{
				m_unitObj.StopNotCtrlMove();
			}
			// Both end steps run even if the cast phase already ended; OnSkillEnd's own guard
			// stops a second skill end.
			OnCastEnd(true, interruptSkill);
			OnSkillEnd(true, interruptSkill);

			Messenger<long, UnitSkill, bool>.Broadcast(1114, m_unitObj.ID, this, isSelf);
		}

		#endregion

		[DoNotToLua]
		public MnDouble SimulationSpeed
		{
			get
			{
				return m_simulationSpeed;
			}
		}

		public SkillData GetSkillData()
		{
			return m_skillData;
		}

		[DoNotToLua]
		public StatusInfo Status
		{
			get
			{
				return m_status;
			}
		}
	}

}
