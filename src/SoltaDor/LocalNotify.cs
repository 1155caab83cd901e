namespace SoltaDor
{
    /// <summary>
    /// Mail and friend window events (MailFriend codes; the closing of the window starts at
    /// 55201).
    /// </summary>
    public enum LocalNotify
    {
        GMMail_OpenMail = (int)MailFriend.FreshMainInfo,
        GMMail_ReadItem = (int)MailFriend.FreshMainBtn,
        GMMail_Refresh = (int)MailFriend.FreshMailList,
        GMMail_SetPoint = (int)MailFriend.FreshRedPoint,
        GMMail_RecFriendChat = (int)MailFriend.FriendTalk,
        GMMAIL_CLOSED = 55201,
    }
}
