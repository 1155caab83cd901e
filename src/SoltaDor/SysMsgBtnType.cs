namespace SoltaDor
{
    /// <summary>
    /// ConfSysMsg.btnType: the buttons of a server system message.
    /// </summary>
    public class SysMsgBtnType
    {
        public const int NONE = 0;      //只弹提示
        public const int CONFIRM = 1;   //确定
        public const int CANCEL = 2;    //确定、取消
    }
}
