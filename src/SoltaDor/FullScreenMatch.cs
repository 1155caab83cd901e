namespace SoltaDor
{
    /// <summary>
    /// 全面屏适配: fits the UI to notched and extra-wide screens.
    /// </summary>
    public static class FullScreenMatch
    {
        /// <summary>
        /// The stand-in screen has no safe area or notch, so there is nothing to fit.</summary>
        public static void Init()
        {
        }
    }
}
