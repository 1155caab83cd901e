/*
 * Armor checks compare a PlayerObject attacker's weapon attribute with a MonsterObject defender's
 * ArmorType, and any other pairing yields false. The skill-based checks read the attribute through
 * GetWeaponAttributeTypeBySkill, while the two-unit check uses WeaponAttributeType.
 */
namespace SoltaDor
{
    public class UnitHelper
    {
        /// <summary> 查看技能的护甲克制不匹配 </summary>
        public static bool IsSkillArmorNotMatch(UnitSkill skill, UnitObject unitAtk, UnitObject unitDef,
            bool containWeaponSkill = true, bool containHorseDuntSkill = true) {
            var skillType = (SkillType) skill.CfgSkill.type;
            // && binds tighter than ||. Normal and Ancient skills always qualify, Weapon and
            // HorseDunt qualify only when their flags are set, and any skill that is not
            // IsActiveSkill qualifies.
            if (skillType == SkillType.Normal || skillType == SkillType.Ancient ||
                containWeaponSkill && skillType == SkillType.Weapon ||
                containHorseDuntSkill && skillType == SkillType.HorseDunt || !skill.IsActiveSkill) {
                if (unitAtk is PlayerObject playerAtk && unitDef is MonsterObject monsterDef) {
                    var weaponAttributeType = playerAtk.GetWeaponAttributeTypeBySkill(skill);
                    if (weaponAttributeType != monsterDef.ArmorType) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>技能是连击技能时，特殊处理</summary>
        public static bool IsUnitArmorMatch(UnitSkill skill, UnitObject unitDef)
        {
            // The attacker is the skill's Caster, and no skill-type filter applies.
            if (skill.Caster is PlayerObject playerAtk && unitDef is MonsterObject monsterDef)
            {
                var weaponAttributeType = playerAtk.GetWeaponAttributeTypeBySkill(skill);
                if (weaponAttributeType == monsterDef.ArmorType)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary> 查看护甲克制是否匹配 </summary>
        public static bool IsUnitArmorMatch(UnitObject unitAtk, UnitObject unitDef) {
            if (unitAtk is PlayerObject playerAtk && unitDef is MonsterObject monsterDef) {
                if (playerAtk.WeaponAttributeType == monsterDef.ArmorType) {
                    return true;
                }
            }

            return false;
        }
    }
}
