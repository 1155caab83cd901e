/*
 * Integer codes that tell a normal logout (0) from a temporary one (1).
 */
using UnityEngine;

namespace SoltaDor
{
    // 登出状态
    public class MsgLogOutStatus
    {
        public const int NormalLogOut   = 0   ;    //正常登出
        public const int TempLogOut     = 1   ;    //临时登出
    }
}
