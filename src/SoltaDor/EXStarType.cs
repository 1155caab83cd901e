namespace SoltaDor
{
    /// <summary>
    /// Star goals of a challenge level (ConfRepZoneGroup.starModeParams); Max is their count.
    /// </summary>
    public enum EXStarType
    {
        Max = 3,
    }
}
