namespace SoltaDor
{
    /// <summary>
    /// PvP buff items were handed out (PVPEvent.AddBuffItems).
    /// </summary>
    public static class ClientEvent
    {
        public const int UpdateBarrier = (int)PVPEvent.AddBuffItems;
    }
}
