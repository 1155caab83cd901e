using System;

namespace SoltaDor
{
    /// <summary>
    /// Plain fields with no checks; msg and title stay null until assigned.
    /// </summary>
    public class ChatSysData
    {
        /// <summary>
        /// 发生的时间
        /// </summary>
        public System.Int64 times;
        /// <summary>
        /// 表格的ID,对应ExcelUtil的Get("TextTable")
        /// </summary>
        public string msg;
        /// <summary>
        /// 当 isfixed=false时， 需要拼接的字符串的值
        /// </summary>
        public string title;
    }

    public class ChatShortData
    {
        public  string cutCode;
        /// <summary>
        /// 当isShortcut 的时候，用来存放拼接的表格ID
        /// </summary>
        public string msg;

        /// <summary>
        /// Starts false, so a new phrase is not a shortcut until set.
        /// </summary>
        public bool isShortcut = false;
    }
}
