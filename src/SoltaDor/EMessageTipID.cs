namespace SoltaDor
{
    /// <summary>
    /// SysMsg ids of battle tips.
    /// </summary>
    public enum EMessageTipID
    {
        Battle_LockedCannotFinish = 13012,
        Residual_NoResource = 13013,
    }
}
