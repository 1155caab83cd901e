// Stand-in game server: a player's gear (equipment, weapons, horses, cloak, deploys).
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Role
    {
        // Equipment by itemId: worn pieces have no container (0), bag pieces EContainer.Bag.
        public Dictionary<string, DItem> Equips;
        public int NextItemId = 1;
        // Weapons by type, horses by sn.
        public Dictionary<int, DWeapon> Weapons;
        public Dictionary<int, DHorse> Horses;
        // Sagecraft sockets by weapon type.
        public Dictionary<int, List<DWeaponSagecraft>> Sagecrafts = new Dictionary<int, List<DWeaponSagecraft>>();
        // A piece's random props before its last reroll, by itemId (for the regain).
        public Dictionary<string, List<DPropValue>> RefineBefore = new Dictionary<string, List<DPropValue>>();
        public int RideHorseSn;
        public DCloakInfo Cloak;
        public List<DDeploy> Deploys = new List<DDeploy>();
        public int DeployNum = 1;
        // Horse-gear items held (sn, count).
        public Dictionary<int, int> HorseItems = new Dictionary<int, int>();
    }
}
