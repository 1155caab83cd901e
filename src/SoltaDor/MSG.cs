namespace SoltaDor
{
    /// <summary>
    /// Horse info window events (HorseEvents codes).
    /// </summary>
    public enum MSG
    {
        HORSE_UPGRADED = (int)HorseEvents.SingleHorseChange,
        HORSE_SHOW_UPDATED = (int)HorseEvents.ChangeShowHorse,
        HORSE_RIDE_SUCCEED = (int)HorseEvents.HorseRideChange,
        HORSE_INFO_PRE = (int)HorseEvents.HorsePreClick,
        HORSE_INFO_NEXT = (int)HorseEvents.HorseNextClick,
        HORSE_INFO_CLOSE = (int)HorseEvents.CloseHorseInfo,
    }
}
