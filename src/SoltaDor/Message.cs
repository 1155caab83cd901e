namespace SoltaDor
{
    public static class Message
    {
        /// <summary>
        /// Events the town player entity listens to or sends (SceneEvent, HorseEvents and Medal
        /// codes).
        /// </summary>
        public enum ID
        {
            UI_GAME_STATE_WILL_HIDE_LOADING = SceneEvent.WillHideLoading,
            ID_MAINPLAYER_TRANSFORM_CHANGED = SceneEvent.MainPlayerTransformChange,
            CHANGE_HORSE_RIDE = HorseEvents.HorseRideChange,
            HUMAN_CHANGE_CLOAK = Medal.CloakTrans,
        }
    }
}
