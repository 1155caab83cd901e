/*
 * Monster unit: Init expects object[] {ConfMonster, level, property-correction strings}. It builds
 * stats from the level config, then adds skills and loads the AI prefab. Update is gated by a
 * global active flag and a delay-active countdown. Born buffs are applied on the first active
 * tick, and an optional lifetime is enforced. While any player is alive, each tick runs the AI and
 * evaluates henchman triggers through HenchmanManager. Spawned henchmen come back through
 * AddHenchman, which fires the registered callbacks. Leaving the stage spawns a soul object and
 * broadcasts the item and experience drops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace SoltaDor
{
	public class MonsterObject : UnitObject
	{
		public MonsterObject()
		{
			m_type = BattleObjectType.Monster;
		}

		public override void Init(object data)
		{
			base.Init(data);
			m_AiPaused = false;

			object[] datas = data as object[];
			m_cfgMonster = datas[0] as ConfMonster;
			// The level must arrive as a boxed int, because this is an unboxing cast.
			m_level = (int)datas[1];
			m_propCorrect = datas[2] as string[];

			SetModelSn(m_cfgMonster.modelSn);
			GetMonsterProp(out string[] propNameList, out int[] propValueList);
			InitProp(propNameList, propValueList);
			AddSkills(m_cfgMonster.skillAll, null, 0, true);
			LoadAI();

			// The config's dropLag becomes the time the unit lingers after death.
			m_leaveTimeAfterDeath = m_cfgMonster.dropLag;
			SetDelayActiveTime(m_cfgMonster.delayActiveTime);
		}

		public override void DeInit()
		{
			if (m_aiOwner != null)
			{
				// The AI game object is destroyed before the base teardown runs.
				GameObjectLoader.Destroy(m_aiOwner.gameObject);
			}
			base.DeInit();
		}

		public ConfMonster CfgMonster { get { return m_cfgMonster; } }

		public void LoadAI()
		{
			if (m_cfgMonster == null || string.IsNullOrEmpty(m_cfgMonster.aiAsset))
				return;

			string bundle = "ai.bundle";
			GameObject goAI = GameObjectLoader.Load(bundle, m_cfgMonster.aiAsset, GameObjectLoader.ObjectCategory.AI);
			if (goAI == null)
			{
				GameLog.Caizhuen.Error("Load AI Error.[{0}]", m_cfgMonster.aiAsset);
				return;
			}
			goAI.name = ID + "-AI-" + m_cfgMonster.aiAsset;
			m_aiOwner = goAI.GetComponent<AIOwner>();
			if (m_aiOwner != null)
			{
				m_aiOwner.m_unitObj = this;
				// An aiSn of 0 falls back to AI 1.
				if (m_cfgMonster.aiSn == 0)
				{
					m_aiOwner.setAI(1);
				}
				else
				{
					m_aiOwner.setAI(m_cfgMonster.aiSn);
				}
				m_aiOwner.blackboard.SetValue("distWithTarget", m_cfgMonster.distWithTarget);
				m_aiOwner.blackboard.SetValue("searchRange", StageObject.Instance.GetMonsterSearchRange());
			}
		}

		public void ContinueAI()
		{
			m_AiPaused = false;
		}

		public void PauseAI()
		{
			m_AiPaused = true;
		}

		public override void Update(int deltaTime)
		{
			if (!IsGlobalActive)
				return;

			// The delay timer keeps counting even while the unit is inactive, because IsActive
			// stays false until the timer reaches zero.
			if (m_delayActiveTime > 0)
				m_delayActiveTime -= deltaTime;

			if (!IsActive)
				return;

			// Born buffs are deferred when the unit entered the stage inactive. The buffs are then
			// applied once, on the first active tick.
			if (m_needCheckActive)
			{
				m_needCheckActive = false;
				AddBornBuffs();
			}

			base.Update(deltaTime);
			if (IsDead)
				return;

			// A lifeTime of 0 disables the limit. m_curTime is advanced by the base class.
			if (m_lifeTime > 0 && m_curTime >= m_lifeTime)
			{
				Die(true, null);
				return;
			}

			// When every player is dead, both the AI and the henchman spawns stop.
			if (!StageObject.Instance.IsAllPlayerDead())
			{
				if (m_aiOwner != null && !m_AiPaused && !IsDebugPauseAI)
				{
					m_aiOwner.UpdateBehaviour();
				}
				UpdateHenchmanTrigger(deltaTime);
			}
		}

		protected override void OnEnterStage()
		{
			base.OnEnterStage();
			StageObject.Instance.OnMonsterBorn(this);
			if (IsActive)
			{
				AddBornBuffs();
			}
			else
			{
				m_needCheckActive = true;
			}
		}

		protected override void OnLeaveStage()
		{
			base.OnLeaveStage();
			if (Souls > 0)
			{
				PlayerObject playerObj = StageHelper.GetNearestPlayer(transform.Position);
				if (playerObj != null)
				{
					SoulObject soulObj = new SoulObject();
					soulObj.Init(Souls, playerObj);
					// The soul starts 100 units above the monster and is bound to the nearest
					// player. Nothing spawns if no player is found.
					soulObj.transform.Position = transform.Position + new MnVector3((MnDouble)0, (MnDouble)100, (MnDouble)0);
					soulObj.EnterStage();
				}
			}
			if (DropItems != null)
				Messenger<List<KeyValuePair<int, int>>, MnVector3>.Broadcast(1151, DropItems, transform.Position);
			if (DropExp > 0d)
				Messenger<double>.Broadcast(1152, DropExp);
		}

		public int ArmorType
		{
			get
			{
				return m_cfgMonster == null ? 0 : m_cfgMonster.armorType;
			}
		}

		public int LifeTime
		{
			set
			{
				m_lifeTime = value;
			}
		}

		public int Souls
		{
			get { return m_souls; }
			set
			{
				m_souls = value;
			}
		}

		public List<KeyValuePair<int, int>> DropItems
		{
			get
			{
				return m_dropItems;
			}
			set
			{
				m_dropItems = value;
			}
		}

		public double DropExp
		{
			get
			{
				return m_dropExp;
			}
			set
			{
				m_dropExp = value;
			}
		}

		public override bool IsActive
		{
			get
			{
				// For example, SetDelayActiveTime(2000) with 16 ms ticks keeps the unit inactive
				// for 125 updates.
				return m_delayActiveTime <= 0 && IsGlobalActive;
			}
		}

		public bool IsGlobalActive
		{
			get
			{
				return m_isGlobalActive;
			}
			set
			{
				m_isGlobalActive = value;
			}
		}
		private bool m_isGlobalActive = true;

		private void GetMonsterProp(out string[] names, out int[] values)
		{
			// With no property config for this type and level, the unit is initialised with empty
			// stat arrays.
			ConfMonsterProp cfgProp = ConfMonsterProp.Get(m_cfgMonster.type, m_level);
			if (cfgProp == null)
			{
				names = new string[0];
				values = new int[0];
				return;
			}

			List<string> nameList = new List<string>(cfgProp.propName);
			List<int> valueList = new List<int>(cfgProp.propValue);
			nameList.Add(msg.EProp.MoveSpeed.ToString());
			valueList.Add(m_cfgMonster.moveSpeed);

			CalcCombatVerifyProp(nameList, valueList);
			// Each correction string "Name;Pct" scales the stat by Pct/100 and truncates the
			// result. For example, "Atk;150" turns 200 into 300. A later entry with the same name
			// overwrites an earlier one. Corrections run after the combat-verify entries are
			// appended, so those entries can be scaled too. The stage-wide correction is applied
			// last.
			if (m_propCorrect != null && m_propCorrect.Length > 0)
			{
				Dictionary<string, float> correctMap = new Dictionary<string, float>();
				foreach (string correct in m_propCorrect)
				{
					string[] nameVal = correct.Split(';');
					correctMap[nameVal[0]] = Convert.ToInt32(nameVal[1]) / 100f;
				}
				for (int i = 0; i < nameList.Count && i < valueList.Count; i++)
				{
					float corrpct;
					if (correctMap.TryGetValue(nameList[i], out corrpct))
					{
						valueList[i] = (int)(valueList[i] * corrpct);
					}
				}
			}
			StageObject.Instance.CorrectMonsterProp(nameList, valueList);
			names = nameList.ToArray();
			values = valueList.ToArray();
		}

		protected void CalcCombatVerifyProp(List<string> nameList, List<int> valueList)
		{
			msg.DCombatVerify cv = StageObject.Instance.CombatVerifyInfo;
			// Fortification stats are appended only when combat-verify info exists and its type is
			// not Reward.
			if (cv == null || cv.type == msg.ERewardPunish.Reward)
				return;
			nameList.Add("AtkSpeed");
			valueList.Add(cv.fortifyAtkSpeed);
			nameList.Add("MoveSpeedPct");
			valueList.Add(cv.fortifyMoveSpeed);
			nameList.Add("SkillCDSpeed");
			valueList.Add(cv.fortifySkillCD);
			nameList.Add("BulletSpeed");
			valueList.Add(cv.fortifyBullet);
		}

		protected override bool CanUseSkill(UnitSkill skill, UnitObject tarUnitObj, int ignoreSpasticityLevel = 0)
		{
			if (!base.CanUseSkill(skill, tarUnitObj, ignoreSpasticityLevel))
				return false;

			// Against a target in the Godhood state, attack, passive pre-attack and conjure skills
			// are refused.
			if (tarUnitObj != null && tarUnitObj.State.HasState(UnitStateKey.Godhood))
			{
				if (skill.CfgSkill.type == (int)ESkillClass.Attack || skill.CfgSkill.type == (int)ESkillClass.PassivePreAttack || skill.CfgSkill.isConjureSkill)
					return false;
			}
			return true;
		}

		public void AddHenchmanTriggerInfo(HenchmanTriggerInfo info)
		{
			if (info == null)
				return;
			// The dictionary is created lazily, and triggers are grouped by type.
			if (m_henchmanTriggerDict == null)
				m_henchmanTriggerDict = new Dictionary<HenchmanTriggerType, List<HenchmanTriggerInfo>>();

			List<HenchmanTriggerInfo> infoList;
			if (!m_henchmanTriggerDict.TryGetValue(info.triggerType, out infoList))
			{
				infoList = new List<HenchmanTriggerInfo>();
				m_henchmanTriggerDict[info.triggerType] = infoList;
			}
			infoList.Add(info);
		}

		protected void UpdateHenchmanTrigger(int deltaTime)
		{
			if (m_henchmanTriggerDict == null || IsDead)
				return;

			// Once a delay is set, every trigger is skipped until the delay counts down to zero.
			if (m_delayTriggerHenchmanTime > 0)
			{
				m_delayTriggerHenchmanTime -= deltaTime;
				if (m_delayTriggerHenchmanTime > 0)
					return;
			}
			foreach (KeyValuePair<HenchmanTriggerType, List<HenchmanTriggerInfo>> kvPair in m_henchmanTriggerDict)
			{
				// Entries are walked from the end. For Hp and HpAndTime, a firing entry at index i
				// drops entries 0 to i-1 and stops that type's scan. For example, with [a, b, c],
				// c false and b true, a is removed and the list becomes [b, c]. Time entries never
				// cause removal.
				for (int i = kvPair.Value.Count - 1; i >= 0; i--)
				{
					bool isTrigger = Singleton<HenchmanManager>.Instance.CheckHenchmanTrigger(this, kvPair.Value[i], deltaTime);
					if (isTrigger)
					{
						if (kvPair.Key == HenchmanTriggerType.Hp || kvPair.Key == HenchmanTriggerType.HpAndTime)
						{
							if (i > 0)
								kvPair.Value.RemoveRange(0, i);
							break;
						}
					}
				}
			}
		}
		public delegate void AddHenchmanCallback(UnitObject unitObj);

		/// <summary>
		/// Callbacks run after the base class has registered the henchman.
		/// </summary>
		public override void AddHenchman(UnitObject unitObj)
		{
			base.AddHenchman(unitObj);
			if (m_addHenchmanCallback != null)
			{
				m_addHenchmanCallback(unitObj);
			}
		}

		public void RegisterAddHenchmanCallback(AddHenchmanCallback callback)
		{
			// Delegates are combined, so registering the same callback twice makes it fire twice.
			m_addHenchmanCallback += callback;
		}

		public void SetDelayTriggerHenchmanTime(int delay)
		{
			m_delayTriggerHenchmanTime = delay;
		}

		public void SetDelayActiveTime(int time)
		{
			m_delayActiveTime = time;
		}

		protected void AddBornBuffs()
		{
			foreach (int buffSn in m_cfgMonster.bornBuff)
			{
				UnitBuffProxy.AddBuff(this, buffSn);
			}
		}

		public RepMonsterBirthInfo BirthInfo { get; set; }

		public int BornActIndex { get; set; }

		public static bool IsDebugPauseAI { get; set; }

		public int GetLevel()
		{
			return m_level;
		}

		private ConfMonster m_cfgMonster;
		private int m_level;
		private string[] m_propCorrect;
		private AIOwner m_aiOwner;
		private bool m_AiPaused;
		private int m_lifeTime;
		private int m_delayActiveTime;
		private int m_souls;
		private bool m_needCheckActive;
		private Dictionary<HenchmanTriggerType, List<HenchmanTriggerInfo>> m_henchmanTriggerDict;
		private int m_delayTriggerHenchmanTime;
		private List<KeyValuePair<int, int>> m_dropItems;
		private double m_dropExp;
		private AddHenchmanCallback m_addHenchmanCallback;
	}
}
