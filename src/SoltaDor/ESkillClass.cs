namespace SoltaDor
{
    /// <summary>
    /// ConfSkill.type values that a godhood target is immune to (same numbers as SkillType).
    /// </summary>
    public enum ESkillClass
    {
        Attack = 1,             //普通攻击
        PassivePreAttack = 3,   //被动技能
    }
}
