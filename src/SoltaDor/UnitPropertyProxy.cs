/*
 * Static helpers that change a battle unit's hit points, shield and several energy pools stored on
 * unitObj.Prop. Each clamps the new value to its range and then broadcasts a Messenger
 * notification keyed by the unit ID. Healing and damage both call unitObj.OnHpChange before HP is
 * written. Damage first goes through the shield via CalcHpWithShield and SetShield, and a unit
 * brought to zero HP is made to die. Energy methods return early when the clamped value equals the
 * current one, so a no-op fires no event, and three of the pools are also saved to PlayerPrefs for
 * the player's own unit.
 */
using System;
using UnityEngine;

namespace SoltaDor
{
    public class UnitPropertyProxy
    {
        /// <summary>
        /// A positive hp heals, capped at the "HpMax" property, and zero does nothing. A negative
        /// hp becomes a loss of -hp and is routed through ReduceHp, so shields and death handling
        /// apply. For example, current 80, max 100 and hp 30 store 100.
        /// </summary>
        public static void AddHp(UnitObject unitObj, UnitObject unitCaster, int hp, bool show = true)
        {
            if (hp == 0)
                return;

            if (hp < 0)
            {
                GameLog.Fight.Info("UnitId:{0} before AddHp curHP:{1}", unitObj.ID, unitObj.Prop.m_hpCur);
                // The negated amount is positive, so hp -25 becomes a loss of 25; the type passed
                // is Undefined and the show flag is forwarded.
                ReduceHp(unitObj, unitCaster, new AmountInfo(AmountType.Undefined, -hp, show, false));
                GameLog.Fight.Info("UnitId:{0} after AddHp curHP:{1}", unitObj.ID, unitObj.Prop.m_hpCur);
                return;
            }

            // This is called before the cap is applied, so it receives the requested heal rather
            // than the HP actually gained, and it gets a default AmountInfo.
            unitObj.OnHpChange(hp, default(AmountInfo));

            int hpMax = unitObj.Prop.GetProp("HpMax");
            int hpCur = unitObj.Prop.m_hpCur;

            int newHpCur = Math.Min(hpCur + hp, hpMax);
            unitObj.Prop.m_hpCur = newHpCur;
            long casterId = unitCaster == null ? 0 : unitCaster.ID;
            // The arguments after the two IDs are the new HP and then the old HP; a null caster is
            // sent as ID 0.
            Messenger<long, long, int, int>.Broadcast((int)NotifyTypes.OnBattleHpChange, 
                unitObj.ID, casterId, newHpCur, hpCur);


            // The info event carries the requested amount, which can exceed what was restored when
            // the cap cut it short.
            var amountInfo = new AmountInfo(AmountType.AddHp, hp, show, false);
            Messenger<long, AmountInfo>.Broadcast((int)NotifyTypes.OnBattleHpChangeInfo, unitObj.ID, amountInfo);
        }

        /// <summary>
        /// Wraps the raw amount in an AmountInfo with show set to true and forwards it to the main
        /// damage path.
        /// </summary>
        public static void ReduceHp(UnitObject unitObj, UnitObject unitCaster, int hp,
            AmountType amountType = AmountType.SkillDamage)
        {
            ReduceHp(unitObj, unitCaster, new AmountInfo(amountType, hp, true, false));
        }

        /// <summary>
        /// Does nothing to a unit that is already dead. Otherwise the shield absorbs what it can,
        /// and the shield-reduced loss is written back into amountInfo.amount before that info is
        /// broadcast. HP then floors at 0.
        /// </summary>
        public static void ReduceHp(UnitObject unitObj, UnitObject unitCaster, AmountInfo amountInfo)
        {
            int hpLost = amountInfo.amount;
            if (unitObj.IsDead)
                return;
            // OnHpChange sees the full amount before the shield, negated.
            unitObj.OnHpChange(-hpLost, amountInfo);

            var shield = unitObj.Prop.m_shield;
            if (shield > 0)
            {
                // For example, a 50 damage hit against a 30 shield leaves hpLost at 20.
                hpLost = CalcHpWithShield(unitObj, hpLost);
                amountInfo.amount = hpLost;
            }

            GameLog.Fight.Info("ReduceHp hpLost:{0}", hpLost);
            Messenger<long, AmountInfo>.Broadcast((int)NotifyTypes.OnBattleHpChangeInfo, unitObj.ID, amountInfo);

            int hpCur = unitObj.Prop.m_hpCur;

            int newHpCur = Math.Max(hpCur - hpLost, 0);
            unitObj.Prop.m_hpCur = newHpCur;

            // Die is called with the caster before the HP-change event below is broadcast.
            if (newHpCur <= 0)
                unitObj.Die(false,unitCaster);

            long casterId = unitCaster == null ? 0 : unitCaster.ID;
            Messenger<long, long, int, int>.Broadcast((int)NotifyTypes.OnBattleHpChange, 
                unitObj.ID, casterId, newHpCur, hpCur );
        }

        /// <summary>
        /// Returns the damage left over after the shield absorbs its share. With shield 50 and
        /// damage 30, the shield becomes 20 and 0 is returned. With shield 30 and damage 50, the
        /// shield is set to 0, all shield buffs are removed and 20 is returned. When the two are
        /// equal the second branch runs: 0 is returned and the shield breaks.
        /// </summary>
        static int CalcHpWithShield(UnitObject unitObj, int damage)
        {
            var hpLost = damage;
            var shield = unitObj.Prop.m_shield;
            var isAllCovered = shield > damage;
            if (isAllCovered)
            {
                hpLost = 0;
                SetShield(unitObj, shield - damage);
            }
            else if (shield > 0)
            {
                hpLost = damage - shield;
                SetShield(unitObj, 0);
                UnitBuffProxy.RemoveAllShieldBuffs(unitObj);
            }

            return hpLost;
        }

        /// <summary>
        /// Caps at GlobalParamConfig.maxWeaponEnergy. For example, current 90, cap 100 and e 20
        /// store 100, and a further call at the cap returns before broadcasting.
        /// </summary>
        public static void AddEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_energy;
            var newValue = Math.Min(curValue + e, GlobalParamConfig.maxWeaponEnergy);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_energy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleEnergyChange, unitObj.ID, newValue );
        }

        /// <summary>
        /// Floors at 0, so 5 minus 8 stores 0, and a later call at 0 broadcasts nothing.
        /// </summary>
        public static void ReduceEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_energy;
            var newValue = Math.Max(curValue - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_energy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleEnergyChange, unitObj.ID, newValue );
        }

        public static void AddAncientEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_ancientEnergy;
            var newValue = Math.Min(curValue + e, GlobalParamConfig.maxAncientEnergy);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_ancientEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleAncientEnergyChange, unitObj.ID, newValue );
            // Only the unit whose ID equals the player's battle ID has its value saved to
            // PlayerPrefs.
            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerAncientFinalEnergy", newValue);
            }
        }

        public static void ReduceAncientEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_ancientEnergy;
            var newValue = Math.Max(curValue - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_ancientEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleAncientEnergyChange, unitObj.ID, newValue );
            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerAncientFinalEnergy", newValue);
            }
        }

        /// <summary>
        /// Follows the same cap-then-broadcast pattern with maxShiftEnergy and is not persisted.
        /// </summary>
        public static void AddShiftEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_shiftEnergy;
            var newValue = Math.Min(curValue + e, GlobalParamConfig.maxShiftEnergy);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_shiftEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleShiftEnergyChange, unitObj.ID, newValue );
        }

        public static void ReduceShiftEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_shiftEnergy;
            var newValue = Math.Max(curValue - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_shiftEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleShiftEnergyChange, unitObj.ID, newValue );
        }

        /// <summary>
        /// The cap here is GlobalParamConfig.godSkillPowerMax.
        /// </summary>
        public static void AddGodEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_godEnergy;
            var newValue = Math.Min(unitObj.Prop.m_godEnergy + e, GlobalParamConfig.godSkillPowerMax);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_godEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleGodEnergyChange, unitObj.ID, newValue );
        }

        public static void ReduceGodEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_godEnergy;
            var newValue = Math.Max(unitObj.Prop.m_godEnergy - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_godEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleGodEnergyChange, unitObj.ID, newValue );
        }

        /// <summary>
        /// Capped at maxShapeshiftEnergy, and saved under its own PlayerPrefs key for the player's
        /// unit.
        /// </summary>
        public static void AddShapeshiftEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_shapeshiftEnergy;
            var newValue = Math.Min(unitObj.Prop.m_shapeshiftEnergy + e, GlobalParamConfig.maxShapeshiftEnergy);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_shapeshiftEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleShapeshiftEnergyChange, unitObj.ID, newValue );

            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerShapeshiftFinalEnergy", newValue);
            }
        }

        public static void ReduceShapeshiftEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_shapeshiftEnergy;
            var newValue = Math.Max(unitObj.Prop.m_shapeshiftEnergy - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_shapeshiftEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleShapeshiftEnergyChange, unitObj.ID, newValue );
            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerShapeshiftFinalEnergy", newValue);
            }
        }
        
        /// <summary>
        /// Capped at maxHorseDuntEnergy, and saved under its own PlayerPrefs key for the player's
        /// unit.
        /// </summary>
        public static void AddHorseDuntEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_horseDuntEnergy;
            var newValue = Math.Min(unitObj.Prop.m_horseDuntEnergy + e, GlobalParamConfig.maxHorseDuntEnergy);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_horseDuntEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleHorseDuntEnergyChange, unitObj.ID, newValue );

            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerHorseDuntFinalEnergy", newValue);
            }
        }

        public static void ReduceHorseDuntEnergy(UnitObject unitObj, int e)
        {
            var curValue = unitObj.Prop.m_horseDuntEnergy;
            var newValue = Math.Max(unitObj.Prop.m_horseDuntEnergy - e, 0);
            if (curValue == newValue)
                return;
            unitObj.Prop.m_horseDuntEnergy = newValue;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleHorseDuntEnergyChange, unitObj.ID, newValue );
            if (unitObj.ID == PlayerModel.Instance.BattleID)
            {
                PlayerPrefs.SetInt("PlayerHorseDuntFinalEnergy", newValue);
            }
        }

        /// <summary>
        /// Stores the value without clamping and always broadcasts, even when it is unchanged.
        /// CalcHpWithShield uses it both for partial absorption and to break the shield.
        /// </summary>
        public static void SetShield(UnitObject unitObj, int value)
        {
            unitObj.Prop.m_shield = value;
            Messenger<long, int>.Broadcast((int)NotifyTypes.OnBattleShieldChange, unitObj.ID, value );
        }
    }   
}
