namespace SoltaDor
{
    /// <summary>
    /// Guide ids passed to GuideManager.PlayNext.
    /// </summary>
    public enum GuideType
    {
        HORSE = 12,     //坐骑装备
    }
}
