namespace SoltaDor
{
    /// <summary>
    /// Second button for an ancient (异兽) skill; GameplayCtrl gives the used effect to whichever
    /// ancient button holds the skill.
    /// </summary>
    public class AncientSkillButton : SkillButton
    {
    }
}
