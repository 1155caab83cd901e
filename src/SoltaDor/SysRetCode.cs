namespace SoltaDor
{
    /// <summary>
    /// resultCode of the server's replies; any other value is a ConfSysMsg id.
    /// </summary>
    public enum SysRetCode
    {
        opSucceed = 0,
    }
}
