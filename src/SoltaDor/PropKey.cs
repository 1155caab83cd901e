/*
 * Compile-time string constants naming character attributes, each equal to its own field name, so
 * code can refer to a property through PropKey instead of repeating the literal; being const, the
 * values are copied into callers at compile time, so changing one requires those callers to be
 * rebuilt.
 */
namespace SoltaDor
{
    public class PropKey
    {
        public const string HpMax = "HpMax";

        public const string Atk = "Atk";

        public const string Def = "Def";

        public const string Crit = "Crit";

        public const string CritAdd = "CritAdd";

        public const string AntiCrit = "AntiCrit";

        public const string MoveSpeed = "MoveSpeed";

        public const string AtkSpeed = "AtkSpeed";

        public const string NormalSkillSpeed = "NormalSkillSpeed";

        public const string WeaponSkillSpeed = "WeaponSkillSpeed";

        public const string HurtPct = "HurtPct";

        public const string WeaponSkillTriggerPct2 = "WeaponSkillTriggerPct2";

        public const string WeaponSkillTriggerPct3 = "WeaponSkillTriggerPct3";

        public const string AmlifyDamage = "AmlifyDamage";

        public const string SkillCDSpeed = "SkillCDSpeed";

        public const string BulletSpeed = "BulletSpeed";
    }
}
