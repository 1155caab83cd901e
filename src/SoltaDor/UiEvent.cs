namespace SoltaDor
{
    /// <summary>
    /// Events of the medal (cloak point) window. Members that are codes of an EnumV2 event enum
    /// take that code; the rest start at 54001.
    /// </summary>
    public static class UiEvent
    {
        public const int EVENT_MONEY_CHANGED = (int)MainTownEvent.MoneyChange;
        public const int UI_MEDAL_BREAK = (int)Medal.PointBreak;
        public const int UI_MEDAL_COSTCOLOR = (int)Medal.CheckCostTxtRed;
        public const int UI_MEDAL_OPEN_FAIL = (int)Medal.OpenFail;
        public const int UI_MEDAL_SETPOINT = (int)Medal.FreshMedalPoint;
        public const int UI_MEDAL_SHOWOVER = 54001;
        public const int UI_MEDAL_NORMAL = 54002;
        public const int UI_MEDAL_REFRESHICON = 54003;
    }
}
