/// <summary>
/// Team slot menu events of UiPlayerInfo (SoltaDor.MyTeam codes).
/// </summary>
public enum EventID
{
    ShowPlayerInfo = SoltaDor.MyTeam.WatchPlayerInfo,
    TeamGiveLeader = SoltaDor.MyTeam.GiveLeader,
    InviteBro = SoltaDor.MyTeam.BroInvite,
    InviteFriend = SoltaDor.MyTeam.FriendInvite,
    WorldTeamMsg = SoltaDor.MyTeam.WorldInvite,
    // Closes the other slots' menus (MyTeamCtrl listens to this code).
    HideHeadMenu = SoltaDor.MyTeam.ShowCloseInfoPanel,
}
