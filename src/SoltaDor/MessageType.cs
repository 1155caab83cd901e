namespace SoltaDor
{
    /// <summary>
    /// Task and guide events. Members that are codes of an EnumV2 event enum take that code; the
    /// rest start at 54301.
    /// </summary>
    public static class MessageType
    {
        public const int M_OpenTaskInfoPanel = (int)TaskEvent.RefreshTaskInfo;
        public const int M_Guide_Run = 54301;
        public const int M_Guide_RepFinish = 54302;
        public const int M_TaskofferShowNew = 54303;
    }
}
