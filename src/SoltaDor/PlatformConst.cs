namespace SoltaDor
{
    /// <summary>
    /// Login source codes compared as plain ints; each value must stay distinct.
    /// </summary>
    public class PlatformConst
    {
        /// <summary>
        /// local
        /// </summary>
        public const int LOCAL_SOURCE = 0;
        /// <summary>
        /// ali
        /// </summary>
        public const int ALI_SOURCE = 1;
        /// <summary>
        /// google
        /// </summary>
        public const int GOOGLE_SOURCE = 2;
    }
}
