/*
 * Holds a read flag, a team ID and an int, and its constructor passes the new instance to an xLua
 * delegate if one is set.
 */
using UnityEngine;
using XLua;

namespace SoltaDor
{
    public class ReadyJoin
    {
        public bool HasRead;

        public long TeamID;

        public int EActInst;
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        public ReadyJoin()
        {
            XLua.DelegateBridge gen = _c__Hotfix0_ctor;
            // With no delegate set, the fields keep their defaults: false and zeros.
            if (gen != null)
            {
                gen.__Gen_Delegate_Imp5(this);
            }
            return;
        }
    }
}
