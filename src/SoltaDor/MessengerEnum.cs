namespace SoltaDor
{
    /// <summary>
    /// Team events. Members that are codes of an EnumV2 event enum take that code; the rest start
    /// at 54601.
    /// </summary>
    public enum MessengerEnum
    {
        GIVE_LEADER = MyTeam.GiveLeader,
        BRO_INVITE = MyTeam.BroInvite,
        FRIEND_INVITE = MyTeam.FriendInvite,
        World_Invite = MyTeam.WorldInvite,
        REFRESH_TEAMINFO = MyTeam.ReFreshMyTeam,
        Game_Pause_Message = GameCenterEvent.GamePause,
        TEAM_INTER_LOBBY = 54601,
        CLOSE_TIPSPANEL = 54602,
        ADD_FRIEND = 54603,
    }
}
