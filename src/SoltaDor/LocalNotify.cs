namespace SoltaDor
{
    /// <summary>
    /// Mail and friend window events (MailFriend codes; the closing of the window starts at
    /// 55201).
    /// </summary>
    public enum LocalNotify
    {
        GMMail_OpenMail = MailFriend.FreshMainInfo,
        GMMail_ReadItem = MailFriend.FreshMainBtn,
        GMMail_Refresh = MailFriend.FreshMailList,
        GMMail_SetPoint = MailFriend.FreshRedPoint,
        GMMail_RecFriendChat = MailFriend.FriendTalk,
        GMMAIL_CLOSED = 55201,
    }
}
