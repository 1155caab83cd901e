namespace SoltaDor
{
    /// <summary>
    /// Messenger event ids of the start-up chain. Kept apart from the raw scene/UI event numbers
    /// and from the message range (100000 + message id) that MsgHandler broadcasts on.
    /// </summary>
    public static class MsgID
    {
        public const int MsgID_UPDATE_GAME = 90001;
        public const int MsgID_GAME_FINISH_PRELOAD = 90002;
        public const int MsgID_PLATFORM_LOGOUT = 90003;
        public const int MsgID_CLOSE_MOVIE = 90004;
        // Messenger<int>: the rep sn of the fight room just entered.
        public const int MsgID_FIGHTROOM_ENTERSCENE = 90005;
    }
}
