namespace SoltaDor
{
    /// <summary>
    /// Server result codes. Values must match the numbers the server sends. The gaps (5204, 5207,
    /// 5211, 5212) are codes not named here.
    /// </summary>
    public class ServerConst
    {
        /// <summary>
        /// 参数错误
        /// </summary>
        public const int ERROR_PARAM = 5201;
        /// <summary>
        /// 名字为空
        /// </summary>
        public const int ERROR_NAME_EMPTY = 5202;
        /// <summary>
        /// 名字已存在
        /// </summary>
        public const int ERROR_NAME_EXIST = 5203;
        /// <summary>
        /// 密码错误
        /// </summary>
        public const int ERROR_PASSWORD = 5205;
        /// <summary>
        /// 停机维护
        /// </summary>
        public const int ERROR_MAINTAIN = 5206;
        /// <summary>
        /// 黑名单
        /// </summary>
        public const int ERROR_BACKLIST = 5208;
        /// <summary>
        /// 含有非法珍惜符号
        /// </summary>
        public const int ERROR_SPECIAL_STR = 5209;
        /// <summary>
        /// 含有脏字
        /// </summary>
        public const int ERROR_DIRTY_ROWD = 5210;
        /// <summary>
        /// 封号
        /// </summary>
        public const int ERROR_ACCOUNT_BLOCKED = 5213;
    }
}
