namespace SoltaDor
{
    /// <summary>
    /// The weekly lottery award asks its button to shake.
    /// </summary>
    public enum EventType
    {
        EVENTTYPE_SHAKE_BUTTON = 55001,
    }
}
