namespace SoltaDor
{
    /// <summary>
    /// ConfQuest.finishType, as TaskModule.GetTaskPosType gives it (1 fight, 2 talk, 3 level).
    /// </summary>
    public enum eTaskPosType
    {
        OpenByFunctionSelectPanel = 4,  //打开功能选择界面完成
    }

    /// <summary>
    /// Which red dot an INTERGRATE_GUIDE_RED broadcast is about.
    /// </summary>
    public enum TaskRedType
    {
        MainTask = 1,   //主线任务
    }
}
