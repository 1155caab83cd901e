namespace UniCore
{
    /// <summary>
    /// Framework loggers, one per area.
    /// </summary>
    public static class Log
    {
        public static Logger Asset = new Logger("Asset");
    }
}
