namespace SoltaDor
{
    /// <summary>
    /// Horse and weapon window events. Members that are codes of an EnumV2 event enum take that
    /// code; the rest start at 54501.
    /// </summary>
    public static class MessengerEventDef
    {
        public const int OnClickHorse = (int)HorseEvents.HorseClick;
        public const int OnHorseInfoChange = (int)HorseEvents.SingleHorseChange;
        public const int HorsePreClick = (int)HorseEvents.HorsePreClick;
        public const int HorseNextClick = (int)HorseEvents.HorseNextClick;
        public const int CloseHorseInfo = (int)HorseEvents.CloseHorseInfo;
        // One weapon's new state, with its type: the code the windows of a weapon type listen on.
        public const int WeaponChange = (int)WeaponsEvent.OnWeaponsUpdate;
        public const int WeaponList = (int)WeaponsEvent.OnWeaponsChange;
        // Refreshes the star-up window of that weapon type.
        public const int ShowWeaponResult = (int)WeaponsEvent.OnWeaponsUpdate;
        public const int BtnClosedOnHorse = 54501;
        public const int GetHorseInfo = 54502;
    }
}
