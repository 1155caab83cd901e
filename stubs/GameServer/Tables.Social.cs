// Stand-in server: the rows of the lottery, challenge and mail tables the Social replies need.
using System;
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
    public partial class Tables
    {
        // Rows by field name, read in the layout of each Conf*.Read (field specs as in tests/DataMaker).
        public List<Dictionary<string, object>> ChallengeReps = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> ChallengeRepBoxes = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> DailyLotteries = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> WeekendLotteries = new List<Dictionary<string, object>>();
        public List<Dictionary<string, object>> Mails = new List<Dictionary<string, object>>();
        public HashSet<int> ItemSns = new HashSet<int>();
        // Param rows (sn -> value), for the lottery box grades.
        public Dictionary<string, string> Params = new Dictionary<string, string>();

        partial void LoadSocialTables(string configDir)
        {
            string rep = "sn:i minLevel:i maxLevel:i challengeRepBoxSn:i mapSn:i[]";
            for (int i = 1; i <= 5; ++i) rep += " repLevel" + i + ":i firstReward" + i + ":s[]";
            ChallengeReps = Rows(configDir, "ChallengeRep", rep);
            ChallengeRepBoxes = Rows(configDir, "ChallengeRepBox", "sn:i index:i limit:i name:L desc:L star:i rewards:s[] res:s model:i");
            DailyLotteries = Rows(configDir, "HorseDailyLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i");
            WeekendLotteries = Rows(configDir, "HorseWeekendLottery", "sn:i minLevel:i maxLevel:i costItemSn:i costItemNum:i costGoldNum:i horseBoxItemSn:i[]");
            Mails = Rows(configDir, "Mail", "sn:i title:L text:L res:s");
            foreach (Dictionary<string, object> row in Rows(configDir, "Param", "sn:s value:s"))
            {
                Params[(string)row["sn"]] = (string)row["value"];
            }
            // Only the sn of each Item row is needed: the rest of the row is read past.
            string item = "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[]";
            for (int i = 1; i <= 3; ++i) item += " basicPropType" + i + ":s basicPropValue" + i + ":i";
            foreach (Dictionary<string, object> row in Rows(configDir, "Item", item)) ItemSns.Add((int)row["sn"]);
        }

        /// <summary>
        /// The row of a level-ranged table (sn, minLevel, maxLevel) for that level; with sn 0 any sn.
        /// </summary>
        public static Dictionary<string, object> RowForLevel(List<Dictionary<string, object>> rows, int sn, int level)
        {
            foreach (Dictionary<string, object> row in rows)
            {
                if ((sn == 0 || (int)row["sn"] == sn) && level >= (int)row["minLevel"] && level <= (int)row["maxLevel"]) return row;
            }
            return null;
        }

    }
}
