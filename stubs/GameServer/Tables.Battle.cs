// Stand-in for the game server's dungeon data: the Rep rows the instance replies need.
using System.Collections.Generic;

namespace GameServer
{
    public class RepRow
    {
        public int Sn, Exp, WeaponPveExp;
        public bool CanResurrect;
    }

    public partial class Tables
    {
        public readonly Dictionary<int, RepRow> Reps = new Dictionary<int, RepRow>();

        partial void LoadBattleTables(string configDir)
        {
            foreach (var r in Rows(configDir, "Rep", "sn:i name:L type:i idleMapSn:i canResurrect:b healthCount:i mapSn:i zoneGroupLimit:i buffs:i[] monsterlv:i eliteLv:i bossLv:i npc:i[] needFight:b needEnterAnimation:b sceneItems:s[] cameraIndex:i playerPosition:s[] playerRotation:i monsterDropCoinAverage:i eliteDropCoinAverage:i bossDropCoinAverage:i exp:i weaponPveExp:i desc:L playingDesc:L modeType:i res:s (winConditions:i winParams:i)x5"))
            {
                Reps[(int)r["sn"]] = new RepRow
                {
                    Sn = (int)r["sn"], Exp = (int)r["exp"], WeaponPveExp = (int)r["weaponPveExp"], CanResurrect = (bool)r["canResurrect"],
                };
            }
        }

        public RepRow Rep(int sn)
        {
            RepRow row;
            Reps.TryGetValue(sn, out row);
            return row;
        }
    }
}
