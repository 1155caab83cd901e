namespace SoltaDor
{
    /// <summary>
    /// Team events. Members that are codes of an EnumV2 event enum take that code; the rest start
    /// at 54601.
    /// </summary>
    public enum MessengerEnum
    {
        GIVE_LEADER = (int)MyTeam.GiveLeader,
        BRO_INVITE = (int)MyTeam.BroInvite,
        FRIEND_INVITE = (int)MyTeam.FriendInvite,
        World_Invite = (int)MyTeam.WorldInvite,
        REFRESH_TEAMINFO = (int)MyTeam.ReFreshMyTeam,
        Game_Pause_Message = (int)GameCenterEvent.GamePause,
        TEAM_INTER_LOBBY = 54601,
        CLOSE_TIPSPANEL = 54602,
        ADD_FRIEND = 54603,
    }
}
