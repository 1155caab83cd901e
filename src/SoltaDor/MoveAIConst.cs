namespace SoltaDor
{
    /// <summary>
    /// Movement behaviour codes compared as plain ints. Values must stay distinct and stable for
    /// stored or sent data.
    /// </summary>
    public class MoveAIConst
    {
        /// <summary>
        /// 闲置
        /// </summary>
        public const int IDLE = 0;
        /// <summary>
        /// 保持接近
        /// </summary>
        public const int KEEP_CLOSE_TO = 1;
        /// <summary>
        /// 保持距离(MOVE)
        /// </summary>
        public const int KEEP_DIST = 2;
        /// <summary>
        /// 后退
        /// </summary>
        public const int BACKOFF = 3;
        /// <summary>
        /// 迅速接近
        /// </summary>
        public const int QUICK_CLOSE_TO = 4;
    }
}
