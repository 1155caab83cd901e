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
            foreach (var r in Rows(configDir, "Quest", "sn:i type:i finishType:i icon:i nName:L desc:s levelLimit:i order:i npc:i followUp:i customId:i[] task:i[] reward:s[] isQuestFinish:b isToCamp:b"))
            {
                Quests.Add(new QuestRow
                {
                    Sn = (int)r["sn"], Type = (int)r["type"], FinishType = (int)r["finishType"], LevelLimit = (int)r["levelLimit"],
                    FollowUp = (int)r["followUp"], CustomId = (int[])r["customId"], Reward = (string[])r["reward"],
                });
            }
            foreach (var r in Rows(configDir, "LevelUp", "sn:i turn:i level:i expUpgrade:i lvHpMax:i lvAtk:i lvDef:i lvActMax:i lvActAdd:i combatHpMax:i combatAtk:i combatDef:i"))
            {
                Levels[(int)r["level"]] = new int[] { (int)r["expUpgrade"], (int)r["combatHpMax"] + (int)r["combatAtk"] + (int)r["combatDef"],
                    (int)r["lvHpMax"], (int)r["lvAtk"], (int)r["lvDef"] };
            }
            foreach (var r in Rows(configDir, "Function", "sn:i order:i name:L belongSn:i desc:L unlockDesc:L icon:s type:i eStage:i[] repType:i[] value:i positonType:i position:i nextFunction:i priority:i (openType:i openValue:i)x2"))
            {
                Functions.Add(new int[] { (int)r["sn"], (int)r["order"], (int)r["openType1"], (int)r["openValue1"], (int)r["openType2"], (int)r["openValue2"] });
            }
            foreach (var r in Rows(configDir, "TierConfig", "sn:i levelUpSn:i publicSceneSn:i acessName:s equipChipNumMax:i lvSn:i lvDesc:L questComplete:b questDesc:L npcSn:i weaponAll:i[]"))
            {
                Tiers[(int)r["sn"]] = new int[] { (int)r["lvSn"], (int)r["publicSceneSn"], (bool)r["questComplete"] ? 1 : 0 };
            }
            foreach (var r in Rows(configDir, "Item", "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[] (basicPropType:s basicPropValue:i)x3"))
            {
                ItemTypes[(int)r["sn"]] = (int)r["type"];
            }
            var mapTypes = new Dictionary<int, int>();
            foreach (var r in Rows(configDir, "Map", "sn:i name:L type:i asset:s multiScene:b music:s fightingMusic:s bossMusic:s musicVolume:f posID:i transferId:i"))
            {
                mapTypes[(int)r["sn"]] = (int)r["type"];
            }
            foreach (var r in Rows(configDir, "PublicScene", "sn:i nName:L type:i mapSn:i randomRep:i npc:i[]"))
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

    }
}
