namespace SoltaDor
{
    /// <summary>
    /// Scroll-bar notice events (the Notice codes): show a notice text on the one- or two-line
    /// bar, or close it.
    /// </summary>
    public static class Messenger_Horse
    {
        public const int UpdateBarTxt = (int)Notice.ScrollBar;
        public const int UpdateBarTxtTwo = (int)Notice.ScrollBarTwo;
        public const int StopMove = (int)Notice.CloseBar;
        public const int StopMoveTwo = (int)Notice.CloseBarTwo;
    }
}
