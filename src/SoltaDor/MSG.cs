/*
 * Names the horse info window's events with the HorseEvents codes as their values, so a member and
 * its matching HorseEvents code are one event id.
 */
namespace SoltaDor
{
    /// <summary>
    /// Horse info window events (HorseEvents codes).
    /// </summary>
    public enum MSG
    {
        HORSE_UPGRADED = HorseEvents.SingleHorseChange,
        HORSE_SHOW_UPDATED = HorseEvents.ChangeShowHorse,
        HORSE_RIDE_SUCCEED = HorseEvents.HorseRideChange,
        HORSE_INFO_PRE = HorseEvents.HorsePreClick,
        HORSE_INFO_NEXT = HorseEvents.HorseNextClick,
        HORSE_INFO_CLOSE = HorseEvents.CloseHorseInfo,
    }
}
