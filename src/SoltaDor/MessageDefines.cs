/*
 * Gives the challenge map's events int ids taken from the Challenge codes, for use with the
 * int-keyed Messenger tables.
 */
namespace SoltaDor
{
    /// <summary>
    /// Challenge map events (the Challenge codes).
    /// </summary>
    public static class MessageDefines
    {
        public const int ChallMyRankInit = (int)Challenge.FreshMyRank;
        public const int ChallSetMap = (int)Challenge.FreshMapInfo;
        /// <summary>
        /// This has the same code as ChallSetMap, so a broadcast on either one reaches the
        /// listeners added under both.
        /// </summary>
        public const int ChallFreshMap = (int)Challenge.FreshMapInfo;
        public const int ChallGetClickPanel = (int)Challenge.PointAwardItem;
    }
}
