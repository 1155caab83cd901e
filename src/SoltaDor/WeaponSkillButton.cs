namespace SoltaDor
{
    /// <summary>
    /// Button of the current weapon's skill.
    /// </summary>
    public class WeaponSkillButton : SkillButton
    {
    }
}
