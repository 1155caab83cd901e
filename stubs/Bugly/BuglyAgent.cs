// Stand-in for the Tencent Bugly crash-report plugin (no report service here): every call is a no-op.
public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
    }

    public static void InitWithAppId(string appId)
    {
    }

    public static void EnableExceptionHandler()
    {
    }
}
