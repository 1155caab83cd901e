namespace SoltaDor
{
    /// <summary>
    /// Area map events. Members that are TaskEvent codes take that code; the rest start at 54401.
    /// </summary>
    public static class EventId
    {
        public const int SetMapPointRed = (int)TaskEvent.SetRedPoint;
        public const int SetMapExit = (int)TaskEvent.SetEscUi;
        public const int SetMapRedPoint = 54401;
    }
}
