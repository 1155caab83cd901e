// Stand-in for the game server's dungeon data: the Rep rows the instance replies need, with the enemies their zones spawn.
using System.Collections.Generic;

namespace GameServer
{
    public class RepRow
    {
        public int Sn, Exp, WeaponPveExp;
        public bool CanResurrect;
        // Coins of one drop pile of a normal, elite and boss monster (RepModel.GetDropCoins).
        public int MonsterCoinAverage, EliteCoinAverage, BossCoinAverage;
        // Monster type (ConfMonster.type) -> enemies of that type its zones spawn.
        public Dictionary<int, int> Enemies = new Dictionary<int, int>();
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
                    MonsterCoinAverage = (int)r["monsterDropCoinAverage"], EliteCoinAverage = (int)r["eliteDropCoinAverage"], BossCoinAverage = (int)r["bossDropCoinAverage"],
                };
            }
            Dictionary<int, int> monsterTypes = new Dictionary<int, int>();
            foreach (var r in Rows(configDir, "Monster", "sn:i name:L type:i element:i level:i propCorrect:s[] armorType:i hpbarSize:s modelSn:i moveSpeed:i skillAll:i[] skillWeight:i[] aiAsset:s aiSn:i canMove:b distWithTarget:i deathAct:s corpseRemainTime:i dropLag:i deathMove:i deathMoveSpeed:i hitAnimPauseTime:i[] delayActiveTime:i bornAct:s[] bornBuff:i[] reviveAct:s"))
            {
                monsterTypes[(int)r["sn"]] = (int)r["type"];
            }
            // As RepModel.InitDrops counts them: enemy spawns (friendType 2) with a count.
            foreach (var r in Rows(configDir, "RepZone", "sn:i zoneGroupSn:i zoneSn:i zoneWaveSn:i parameterType:i parameterValue:i (monsterSn:i birthIndex:i friendType:i count:i soulForAvg:i soulForRnd:i soulDrops:i bornActIndex:i monsterLevel:i monsterPropCorrect:s[] henchmanSn:i henchmanLevel:i henchmanPropCorrect:s[])x4"))
            {
                RepRow rep = Rep((int)r["sn"]);
                for (int n = 1; n <= 4 && rep != null; n++)
                {
                    int type, count = (int)r["count" + n];
                    if ((int)r["friendType" + n] != 2 || count == 0 || !monsterTypes.TryGetValue((int)r["monsterSn" + n], out type)) continue;
                    int had;
                    rep.Enemies.TryGetValue(type, out had);
                    rep.Enemies[type] = had + count;
                }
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
