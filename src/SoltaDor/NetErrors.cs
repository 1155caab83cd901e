namespace SoltaDor
{
    /// <summary>
    /// Result that ConnectAPI passes to onConnect / onDisconnect.
    /// </summary>
    public enum NetErrors
    {
        NE_OK = 0,
        NE_CONNECT_FAILED,
        NE_DISCONNECT,
    }
}
