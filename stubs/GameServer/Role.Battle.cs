// Stand-in for the game server's dungeon state of a player: the instance entered, revives, cleared instances.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Role
    {
        // Rep sn of the instance the role is in (0: none); entering sets it (CSInstEnter), leaving clears it.
        public int InstRepSn;
        // The entered instance was won (CSInstEnd).
        public bool InstEnded;
        // The drops told on entering the instance (SCInstEnterEnd), paid when it is won.
        public msg.DDropProduce InstDrops;
        // Revives bought in the current instance.
        public int InstRevives;
        // Rep sns the role has won at least once.
        public HashSet<int> ClearedReps = new HashSet<int>();
    }
}
