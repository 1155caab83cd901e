/// <summary>
/// Team slot menu events of UiPlayerInfo (SoltaDor.MyTeam codes).
/// </summary>
public enum EventID
{
    ShowPlayerInfo = (int)SoltaDor.MyTeam.WatchPlayerInfo,
    TeamGiveLeader = (int)SoltaDor.MyTeam.GiveLeader,
    InviteBro = (int)SoltaDor.MyTeam.BroInvite,
    InviteFriend = (int)SoltaDor.MyTeam.FriendInvite,
    WorldTeamMsg = (int)SoltaDor.MyTeam.WorldInvite,
    // Closes the other slots' menus (MyTeamCtrl listens to this code).
    HideHeadMenu = (int)SoltaDor.MyTeam.ShowCloseInfoPanel,
}
