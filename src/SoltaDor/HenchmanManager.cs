/*
 * Builds henchman trigger records from config data and decides, on each monster update, whether
 * that monster should spawn henchmen. CreateHenchmanTriggerInfo parses every henchman string into
 * one alternative group of (monster sn, count) pairs. CheckHenchmanTrigger dispatches on the
 * trigger type to a time, HP or HP-then-time check. Each check mutates the countdown and the
 * trigger flag stored on the shared info object. When a check fires, CreateHenchman picks one
 * group at random, builds each monster around a birth point and hands it to the owner through
 * AddHenchman.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace SoltaDor
{
	public class HenchmanManager : Singleton<HenchmanManager>
	{
		public HenchmanTriggerInfo CreateHenchmanTriggerInfo(HenchmanTriggerType type, int[] param, int level, string[] propCorrect, string[] henchmanList, RepZoneInfo zoneInfo)
		{
			HenchmanTriggerInfo info = new HenchmanTriggerInfo()
			{
				triggerType = type,
				triggerParam = param,
				level = level,
				propCorrect = propCorrect,
				zoneInfo = zoneInfo,
			};

			// Each config string becomes one alternative group, and CreateHenchman later picks
			// exactly one group. For example, "1001;2;1002;1" yields sn 1001 with count 2 and sn
			// 1002 with count 1.
			foreach (string henchmanInfo in henchmanList)
			{
				List<HenchmanTriggerInfo.HenchmanInfo> list = new List<HenchmanTriggerInfo.HenchmanInfo>();
				info.henchmanList.Add(list);
				string[] henchmans = henchmanInfo.Split(';');
				// Tokens are consumed in pairs: an even index is the monster sn, and the following
				// token is the count.
				for (int i = 0; i < henchmans.Length; i += 2)
				{
					HenchmanTriggerInfo.HenchmanInfo hInfo = new HenchmanTriggerInfo.HenchmanInfo();
					hInfo.monsterSn = Convert.ToInt32(henchmans[i]);
					hInfo.count = Convert.ToInt32(henchmans[i + 1]);
					list.Add(hInfo);
				}
			}

			return info;
		}

		/// <summary>
		/// Returns false for any trigger type not handled below.
		/// </summary>
		public bool CheckHenchmanTrigger(MonsterObject monster, HenchmanTriggerInfo triggerInfo, int deltaTime)
		{
			switch (triggerInfo.triggerType)
			{
				case HenchmanTriggerType.Time:
					{
						return CheckTimeModeTrigger(monster, triggerInfo, deltaTime);
					}
				case HenchmanTriggerType.Hp:
					{
						return CheckHpModeTrigger(monster, triggerInfo, deltaTime);
					}
				case HenchmanTriggerType.HpAndTime:
					{
						return CheckHpAndTimeModeTrigger(monster, triggerInfo, deltaTime);
					}
			}

			return false;
		}

		private bool CheckTimeModeTrigger(MonsterObject monster, HenchmanTriggerInfo triggerInfo, int deltaTime)
		{
			// The countdown uses deltaTime's units, and triggerParam[0] is scaled by 1000 to
			// match. Adding the period instead of assigning it keeps the overshoot. For example,
			// with 200 left, a delta of 500 and a period of 5, the value goes to -300, then to
			// 4700.
			triggerInfo.triggerLeftTime -= deltaTime;
			if (triggerInfo.triggerLeftTime > 0)
				return triggerInfo.trigger;

			triggerInfo.triggerLeftTime += triggerInfo.triggerParam[0] * 1000;
			CreateHenchman(monster, triggerInfo);
			// This mode does not set trigger, so it returns whatever flag the info already holds.
			return triggerInfo.trigger;
		}

		private bool CheckHpModeTrigger(MonsterObject monster, HenchmanTriggerInfo triggerInfo, int deltaTime)
		{
			if (triggerInfo.trigger)
				return triggerInfo.trigger;

			// Current HP as a whole percentage of HpMax. For example, 300 of 1000 gives 30, which
			// fires when triggerParam[0] is 30 or more.
			int hp = (int)(double)((MnDouble)monster.Prop.m_hpCur / (MnDouble)monster.Prop.GetProp("HpMax") * (MnDouble)100);
			if (hp > triggerInfo.triggerParam[0])
				return triggerInfo.trigger;

			CreateHenchman(monster, triggerInfo);
			// Latching trigger makes this a one-shot spawn, because later calls return at the
			// first check.
			triggerInfo.trigger = true;
			return triggerInfo.trigger;
		}

		private bool CheckHpAndTimeModeTrigger(MonsterObject monster, HenchmanTriggerInfo triggerInfo, int deltaTime)
		{
			// The HP threshold is checked only until it is first crossed. After that,
			// triggerParam[1] seconds becomes a repeating spawn interval.
			if (!triggerInfo.trigger)
			{
				int hp = (int)(double)((MnDouble)monster.Prop.m_hpCur / (MnDouble)monster.Prop.GetProp("HpMax") * (MnDouble)100);
				if (hp > triggerInfo.triggerParam[0])
					return triggerInfo.trigger;

				triggerInfo.trigger = true;
			}

			triggerInfo.triggerLeftTime -= deltaTime;
			if (triggerInfo.triggerLeftTime > 0)
				return triggerInfo.trigger;

			triggerInfo.triggerLeftTime += triggerInfo.triggerParam[1] * 1000;
			CreateHenchman(monster, triggerInfo);
			return triggerInfo.trigger;
		}

		private void CreateHenchman(MonsterObject monster, HenchmanTriggerInfo triggerInfo)
		{
			// The random index uses the stage's own random source, so the choice follows
			// StageRandom's sequence.
			int randomIndex = Singleton<StageRandom>.Instance.NextInt() % triggerInfo.henchmanList.Count;
			List<HenchmanTriggerInfo.HenchmanInfo> henchmanList = triggerInfo.henchmanList[randomIndex];
			foreach (HenchmanTriggerInfo.HenchmanInfo henchmanInfo in henchmanList)
			{
				ConfMonster cfgMonster = ConfMonster.Get(henchmanInfo.monsterSn);
				if (null == cfgMonster)
				{
					GameLog.Caizhuen.Error("找不到随从怪配置:{0}", henchmanInfo.monsterSn);
					continue;
				}

				// One birth point is fetched per henchman type and shared by every copy of that
				// type.
				RepMonsterBirthInfo repBirthInfo = triggerInfo.zoneInfo.GetRepMonsterBirthInfo(-1);
				for (int i = 0; i < henchmanInfo.count; i++)
				{
					// Henchmen take the owner's team bundle id, plus the level and property
					// corrections stored on the trigger info.
					MonsterObject henchmanObject = CreateMonster(cfgMonster, triggerInfo.level, triggerInfo.propCorrect, repBirthInfo, monster.TeamBundleId);
					if (henchmanObject != null)
						monster.AddHenchman(henchmanObject);
				}
			}
		}

		private MonsterObject CreateMonster(ConfMonster cfgMonster, int level, string[] propCorrect, RepMonsterBirthInfo birthInfo, int teamBundleId)
		{
			MonsterObject monster = new MonsterObject();
			monster.Init(new object[] { cfgMonster, level, propCorrect });
			monster.TeamBundleId = teamBundleId;
			// The spawn point is a random point inside the birth target's circle, with its height
			// corrected. The monster faces the nearest player. BirthInfo is set before EnterStage,
			// and collision is checked only after the monster has entered the stage.
			birthInfo.GetTargetInfo(out Vector3 vCenter, out float radius);

			MnVector3 pos = Singleton<StageRandom>.Instance.GetPointInCircle((MnVector3)vCenter, (MnDouble)radius);
			pos = StageHelper.CorrectPositionHeight(pos);
			monster.transform.Position = StageHelper.CorrectPositionHeight(pos);
			monster.transform.SetFaceTarget(StageHelper.GetNearestPlayerPosition(pos), false);
			monster.BirthInfo = birthInfo;
			monster.EnterStage();
			monster.GetUnitMove().CheckCollision();
			return monster;
		}
	}
}
