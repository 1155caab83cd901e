namespace SoltaDor
{
    /// <summary>
    /// Selection clicks in the horse and cloak skill lists (PlayerEvent codes).
    /// </summary>
    public enum MM
    {
        SelectHorseSelect = (int)PlayerEvent.HorseSelectClick,
        SelectSkillSelect = (int)PlayerEvent.CloakSkillSelectClick,
    }
}
