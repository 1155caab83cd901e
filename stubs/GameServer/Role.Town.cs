// Stand-in for the game server's town state of a player: position in the stage, quests, money, unlocked functions and tier.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Role
    {
        // Last reported position and direction in the stage, in hundredths of a unit (CSStageMove).
        public int PosX, PosY, DirX, DirY;
        // A stage switch was answered and the stage not entered since (CSStageEnter).
        public bool SwitchPending;
        // The quests on offer; a new role starts with the first Quest row.
        public List<int> Quests;
        // The quest whose instance was entered last (CSInstEnter).
        public int InstQuestSn;
        // EMoney index -> amount (Coin 1, Gold 2, Act 3, Exp 4, ...).
        public long[] Money = new long[21];
        public int Combat;
        // Stamina: when it is next regained and its amount then, and the day (yyyyMMdd after the
        // daily reset) and count of its purchases.
        public System.DateTime ActRegainAt;
        public long ActSeen;
        public string ActBuyDay;
        public int ActBuyNum;
        // Unlocked functions as (sn, order) pairs of the Function table.
        public List<int[]> Mods = new List<int[]>();
        // A new role starts a novice (tier 0), promoted at that tier's level gate.
        public int TierId;
        // The client's language of its last login (CSLogin).
        public msg.ELanguage Language;
    }
}
