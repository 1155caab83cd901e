namespace SoltaDor
{
    /// <summary>
    /// Values of PlatformModel.Source (which servers the client uses).
    /// </summary>
    public enum EmSource
    {
        Test = 0,   //内网
        Net = 1,    //外网
        Google = 2, //CBT外网, Google Play sign-in
    }
}
