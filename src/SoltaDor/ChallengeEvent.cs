namespace SoltaDor
{
    /// <summary>
    /// The town's challenge box needs a refresh (MainTownEvent.FreshChallBox).
    /// </summary>
    public static class ChallengeEvent
    {
        public const int FreshChallBox = (int)MainTownEvent.FreshChallBox;
    }
}
