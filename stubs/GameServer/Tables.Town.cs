// Stand-in for the game server's town data: the Quest, LevelUp, Function, TierConfig, PublicScene and Map rows the town replies need.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace GameServer
{
    public class QuestRow
    {
        public int Sn, Type, FinishType, LevelLimit, FollowUp;
        public int[] CustomId;
        public string[] Reward;
    }

    public partial class Tables
    {
        // Quest rows in table order; the first one is a new role's quest.
        public readonly List<QuestRow> Quests = new List<QuestRow>();
        // LevelUp rows by level: experience to the next level and the level's combat parts.
        public readonly Dictionary<int, int[]> Levels = new Dictionary<int, int[]>();
        // Function rows: sn, order, and (openType, openValue) pairs.
        public readonly List<int[]> Functions = new List<int[]>();
        // TierConfig rows by sn: lvSn (the level gate), publicSceneSn, questComplete (1: no main quest may be left).
        public readonly Dictionary<int, int[]> Tiers = new Dictionary<int, int[]>();
        // PublicScene sn -> the type of its map (ConfMap.type).
        public readonly Dictionary<int, int> StageMapTypes = new Dictionary<int, int>();
        // Item sn -> item type (ConfItem.type).
        public readonly Dictionary<int, int> ItemTypes = new Dictionary<int, int>();

        partial void LoadTownTables(string configDir)
        {
            foreach (var r in TownRows(configDir, "Quest", "sn:i type:i finishType:i icon:i nName:L desc:s levelLimit:i order:i npc:i followUp:i customId:i[] task:i[] reward:s[] isQuestFinish:b isToCamp:b"))
            {
                Quests.Add(new QuestRow
                {
                    Sn = (int)r["sn"], Type = (int)r["type"], FinishType = (int)r["finishType"], LevelLimit = (int)r["levelLimit"],
                    FollowUp = (int)r["followUp"], CustomId = (int[])r["customId"], Reward = (string[])r["reward"],
                });
            }
            foreach (var r in TownRows(configDir, "LevelUp", "sn:i turn:i level:i expUpgrade:i lvHpMax:i lvAtk:i lvDef:i lvActMax:i lvActAdd:i combatHpMax:i combatAtk:i combatDef:i"))
            {
                Levels[(int)r["level"]] = new int[] { (int)r["expUpgrade"], (int)r["combatHpMax"] + (int)r["combatAtk"] + (int)r["combatDef"],
                    (int)r["lvHpMax"], (int)r["lvAtk"], (int)r["lvDef"] };
            }
            foreach (var r in TownRows(configDir, "Function", "sn:i order:i name:L belongSn:i desc:L unlockDesc:L icon:s type:i eStage:i[] repType:i[] value:i positonType:i position:i nextFunction:i priority:i (openType:i openValue:i)x2"))
            {
                Functions.Add(new int[] { (int)r["sn"], (int)r["order"], (int)r["openType1"], (int)r["openValue1"], (int)r["openType2"], (int)r["openValue2"] });
            }
            foreach (var r in TownRows(configDir, "TierConfig", "sn:i levelUpSn:i publicSceneSn:i acessName:s equipChipNumMax:i lvSn:i lvDesc:L questComplete:b questDesc:L npcSn:i weaponAll:i[]"))
            {
                Tiers[(int)r["sn"]] = new int[] { (int)r["lvSn"], (int)r["publicSceneSn"], (bool)r["questComplete"] ? 1 : 0 };
            }
            foreach (var r in TownRows(configDir, "Item", "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[] (basicPropType:s basicPropValue:i)x3"))
            {
                ItemTypes[(int)r["sn"]] = (int)r["type"];
            }
            var mapTypes = new Dictionary<int, int>();
            foreach (var r in TownRows(configDir, "Map", "sn:i name:L type:i asset:s multiScene:b music:s fightingMusic:s bossMusic:s musicVolume:f posID:i transferId:i"))
            {
                mapTypes[(int)r["sn"]] = (int)r["type"];
            }
            foreach (var r in TownRows(configDir, "PublicScene", "sn:i nName:L type:i mapSn:i randomRep:i npc:i[]"))
            {
                int type;
                mapTypes.TryGetValue((int)r["mapSn"], out type);
                StageMapTypes[(int)r["sn"]] = type;
            }
        }

        public QuestRow Quest(int sn)
        {
            return Quests.Find(q => q.Sn == sn);
        }

        /// <summary>
        /// The rows of config.bundle/table.bytes read in the field layout of tests/DataMaker
        /// (i, b, f, s, x[] Int16-counted arrays, L localized pairs, "(...)xN" groups numbered 1..N).
        /// No file, no rows.
        /// </summary>
        private static List<Dictionary<string, object>> TownRows(string configDir, string table, string schema)
        {
            var rows = new List<Dictionary<string, object>>();
            string path = Path.Combine(configDir, table + ".bytes");
            if (!File.Exists(path)) return rows;
            schema = Regex.Replace(schema, @"\(([^)]*)\)x(\d+)", m =>
            {
                var parts = new List<string>();
                for (int n = 1; n <= int.Parse(m.Groups[2].Value); n++) parts.Add(Regex.Replace(m.Groups[1].Value, @"(\w+):", "${1}" + n + ":"));
                return string.Join(" ", parts);
            });
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    var row = new Dictionary<string, object>();
                    foreach (string field in schema.Split(' '))
                    {
                        string[] f = field.Split(':');
                        row[f[0]] = ReadTownValue(reader, f[1]);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static object ReadTownValue(BinaryReader reader, string type)
        {
            if (type.EndsWith("[]"))
            {
                string item = type.Substring(0, type.Length - 2);
                int n = reader.ReadInt16();
                if (item == "i")
                {
                    int[] ints = new int[n];
                    for (int i = 0; i < n; ++i) ints[i] = reader.ReadInt32();
                    return ints;
                }
                string[] strs = new string[n];
                for (int i = 0; i < n; ++i) strs[i] = reader.ReadString();
                return strs;
            }
            switch (type)
            {
                case "i": return reader.ReadInt32();
                case "l": return reader.ReadInt64();
                case "f": return reader.ReadSingle();
                case "b": return reader.ReadBoolean();
                case "s": return reader.ReadString();
                case "L":
                    SkipLocalized(reader);
                    return null;
                default:
                    throw new InvalidDataException("field type " + type);
            }
        }
    }
}
