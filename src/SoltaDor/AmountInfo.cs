/*
 * Carries one change to a unit's blood or crystal energy, with flags for crit, display, armor
 * mismatch and god state, plus a skill hurt percent.
 */
namespace SoltaDor
{
    /// <summary>
    /// 血、晶能量改变数据解构
    /// </summary>
    public struct AmountInfo
    {
        public AmountType type;
        public int amount;
        public bool isCrit;
        public bool show;
        public bool isSkillArmorNotMatch;
        public int skillHurtPct;
        public bool isGod;

        /// <summary>
        /// Fields not taken as parameters start false, and skillHurtPct starts at zero.
        /// </summary>
        public AmountInfo(AmountType type, int amount = 0, bool show = true, bool isCrit = false)
        {
            this.type = type;
            this.amount = amount;
            this.isCrit = isCrit;
            this.show = show;
            this.isSkillArmorNotMatch = false;
            this.skillHurtPct = 0;
            this.isGod = false;
        }
    }
}
