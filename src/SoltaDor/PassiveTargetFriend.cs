namespace SoltaDor
{
    /// <summary>
    /// Target side of a passive skill and of its hits: the same numbers as SkillFriendType.
    /// </summary>
    public enum PassiveTargetFriend
    {
        Self = 1,               //自己
        ExtDamageEnemy = 3,     //受到伤害的敌人(触发事件的目标列表)
    }
}
