// Stand-in for the game server's team data: the RepAct, RandomRep and Battlefield rows the team replies need.
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public class RepActRow
    {
        public int Sn, RepSn, NumMin, NumMax;
    }

    public class RandomRepRow
    {
        public int Sn, RoomNumbers, Cosumption, MaxMultiple;
        public int[] MapSn;
        // "sn;num" for each reward of a cleared run.
        public string[] Reward;
    }

    public class BattlefieldRow
    {
        public int Sn, MapSn;
    }

    public partial class Tables
    {
        public readonly Dictionary<int, RepActRow> RepActs = new Dictionary<int, RepActRow>();
        public readonly Dictionary<int, RandomRepRow> RandomReps = new Dictionary<int, RandomRepRow>();
        public readonly Dictionary<int, BattlefieldRow> Battlefields = new Dictionary<int, BattlefieldRow>();
        // Rep sn of each map (the first Rep row on it).
        private readonly Dictionary<int, int> m_repOfMap = new Dictionary<int, int>();
        // Param RandomRepTimesCostGold: gold for each step of a member's multiplier.
        public int RandomRepTimesCostGold;

        /// <summary>
        /// Rows in the layout of ConfRepAct.Read, ConfRandomRep.Read and ConfBattlefield.Read.
        /// </summary>
        partial void LoadTeamTables(string configDir)
        {
            foreach (Dictionary<string, object> row in Rows(configDir, "RepAct", "sn:i name:s desc:s lvEnter:i repSn:i numMin:i numMax:i numFit:i pvpMatchSec:i dayAwardNum:i openHour:i[] openMinute:i[] totalMinute:i[] openWeekDay:i[] openTip:s"))
            {
                RepActRow r = new RepActRow { Sn = (int)row["sn"], RepSn = (int)row["repSn"], NumMin = (int)row["numMin"], NumMax = (int)row["numMax"] };
                RepActs[r.Sn] = r;
            }
            foreach (Dictionary<string, object> row in Rows(configDir, "RandomRep", "sn:i tier:i name:L desc:L scenceSn:i roomNumbers:i healthCount:i cosumption:i modeId:i modeMonsterType:i[] reward:s[] dropItem:s[] dropItemNum:i[] maxMultiple:i mapSn:i[] npcSn:i[] element:i monsterPropCorrect1:s[] monsterPropCorrect2:s[] monsterPropCorrect3:s[] monsterPropCorrect4:s[]"))
            {
                RandomRepRow r = new RandomRepRow { Sn = (int)row["sn"], RoomNumbers = (int)row["roomNumbers"], Cosumption = (int)row["cosumption"], MaxMultiple = (int)row["maxMultiple"], MapSn = (int[])row["mapSn"], Reward = (string[])row["reward"] };
                RandomReps[r.Sn] = r;
            }
            foreach (Dictionary<string, object> row in Rows(configDir, "Battlefield", "sn:i name:s mapSn:i type:i value:i[] reliveBuff:i[] reliveTime:i times:i sceneItems:s[]"))
            {
                BattlefieldRow r = new BattlefieldRow { Sn = (int)row["sn"], MapSn = (int)row["mapSn"] };
                Battlefields[r.Sn] = r;
            }
            string rep = "sn:i name:L type:i idleMapSn:i canResurrect:b healthCount:i mapSn:i zoneGroupLimit:i buffs:i[] monsterlv:i eliteLv:i bossLv:i npc:i[] needFight:b needEnterAnimation:b sceneItems:s[] cameraIndex:i playerPosition:s[] playerRotation:i monsterDropCoinAverage:i eliteDropCoinAverage:i bossDropCoinAverage:i exp:i weaponPveExp:i desc:L playingDesc:L modeType:i res:s";
            for (int i = 1; i <= 5; ++i) rep += " winConditions" + i + ":i winParams" + i + ":i";
            foreach (Dictionary<string, object> row in Rows(configDir, "Rep", rep))
            {
                if (!m_repOfMap.ContainsKey((int)row["mapSn"])) m_repOfMap.Add((int)row["mapSn"], (int)row["sn"]);
            }
            foreach (Dictionary<string, object> row in Rows(configDir, "Param", "sn:s value:s"))
            {
                if ((string)row["sn"] == "RandomRepTimesCostGold") int.TryParse((string)row["value"], out RandomRepTimesCostGold);
            }
        }

        public int RepSnOfMap(int mapSn)
        {
            int sn;
            m_repOfMap.TryGetValue(mapSn, out sn);
            return sn;
        }

    }
}
