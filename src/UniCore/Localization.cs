namespace UniCore
{
    /// <summary>
    /// Holds the current language. Tables pick their texts for it when they are read, so a
    /// change reaches loaded rows only after the tables are read again.
    /// </summary>
    public static class Localization
    {
        private static Locale s_locale = Locale.zhCN;

        public static void SetLocale(Locale locale)
        {
            s_locale = locale;
        }

        public static Locale GetLocale()
        {
            return s_locale;
        }

        /// <summary>
        /// The current language's name, e.g. "zhCN".
        /// </summary>
        public static string GetLocaleName()
        {
            return s_locale.ToString();
        }
    }
}
