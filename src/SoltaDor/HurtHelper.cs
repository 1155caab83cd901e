namespace SoltaDor
{
    /// <summary>
    /// Damage and heal amounts of skills and buffs. Percents are in 1/10000. Every random draw
    /// comes from StageRandom, so all clients of a fight reach the same numbers.
    /// </summary>
    public class HurtHelper
    {
        /// <summary>
        /// Caster Atk x hurtPct + hurtAdd, cut by the target's Def (Def x damageCoefficient
        /// against Atk), times the crit value when the cast crit, times the skill's own hurt
        /// percent, then floated by +-hurtFloatRatio. At least 1; 0 with the God flag on an
        /// invincible target.
        /// </summary>
        public static AmountInfo CalcHurt(UnitSkill skill, UnitObject target, int hurtPct, int hurtAdd)
        {
            var amount = new AmountInfo(AmountType.SkillDamage);
            amount.skillHurtPct = hurtPct;
            var caster = skill.Caster;
            amount.isSkillArmorNotMatch = caster != null && UnitHelper.IsSkillArmorNotMatch(skill, caster, target, true, true);
            if (target.State.HasState(UnitStateKey.God))
            {
                amount.isGod = true;
                return amount;
            }

            MnDouble atk = caster == null ? 0 : caster.Prop.GetProp("Atk");
            MnDouble def = target.Prop.GetProp("Def");
            MnDouble hurt = atk * hurtPct / (MnDouble)10000 + hurtAdd;
            // Atk 1000 against Def 500 with coefficient 1 keeps 1000 / 1500 of the hurt.
            MnDouble defPart = def * GlobalParamConfig.damageCoefficient;
            if (atk + defPart > 0)
            {
                hurt = hurt * atk / (atk + defPart);
            }
            if (skill.Status.isCrit)
            {
                amount.isCrit = true;
                hurt = hurt * (MnDouble)GlobalParamConfig.critValue;
            }
            hurt = hurt * skill.GetSkillData().GetHurtPct();
            MnDouble ratio = GlobalParamConfig.hurtFloatRatio;
            if (ratio > 0)
            {
                hurt = hurt * Singleton<StageRandom>.Instance.Range((MnDouble)1 - ratio, (MnDouble)1 + ratio);
            }
            amount.amount = System.Math.Max(1, (int)(double)hurt);
            CalcCombatVerify(target, caster, ref amount);
            return amount;
        }

        /// <summary>
        /// Caster Atk x healPct + healAdd, never below 0.
        /// </summary>
        public static AmountInfo CalcHeal(UnitSkill skill, UnitObject target, int healPct, int healAdd)
        {
            var caster = skill.Caster;
            MnDouble atk = caster == null ? 0 : caster.Prop.GetProp("Atk");
            MnDouble heal = atk * healPct / (MnDouble)10000 + healAdd;
            return new AmountInfo(AmountType.AddHp, System.Math.Max(0, (int)(double)heal));
        }

        /// <summary>
        /// The stage's combat check on a hurt about to be dealt. The check the server sends
        /// (DCombatVerify) only strengthens the monsters' stats in punish mode (MonsterObject), so
        /// the hurt itself stays as it is.
        /// </summary>
        public static void CalcCombatVerify(UnitObject target, UnitObject attacker, ref AmountInfo amount)
        {
        }
    }
}
