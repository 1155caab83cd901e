namespace UniCore
{
    /// <summary>
    /// Game languages. Names are what the tables, PlayerPrefs "lan" and the server use, and
    /// names and values match msg.ELanguage (the language menus rely on both).
    /// </summary>
    public enum Locale
    {
        zhCN = 1,
        zhTW = 2,
        enUS = 3,
    }
}
