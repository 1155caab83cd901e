namespace SoltaDor
{
    /// <summary>
    /// Selection clicks in the horse and cloak skill lists (PlayerEvent codes).
    /// </summary>
    public enum MM
    {
        SelectHorseSelect = PlayerEvent.HorseSelectClick,
        SelectSkillSelect = PlayerEvent.CloakSkillSelectClick,
    }
}
