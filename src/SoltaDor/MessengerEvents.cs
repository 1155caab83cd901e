namespace SoltaDor
{
    /// <summary>
    /// Event ids sent through Messenger after the language changes. Values start at 53000,
    /// clear of the raw ids and the event enums in EnumV2 (below 13000) and of MsgHandler's
    /// 100000 and up.
    /// </summary>
    public static class MessengerEvents
    {
        public const int AfterLanguageChanged = 53001;
        public const int AfterShowMessageCode = 53002;
    }
}
