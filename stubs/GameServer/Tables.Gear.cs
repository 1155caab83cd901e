// Stand-in game server: the config rows the gear replies need (items, equipment, weapons, horses, cloaks, levels).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace GameServer
{
    /// <summary>
    /// One config row by field name: Int32 fields as int, strings as string, arrays as lists.
    /// </summary>
    public class Row : Dictionary<string, object>
    {
        public int I(string name)
        {
            object v;
            return TryGetValue(name, out v) && v is int ? (int)v : 0;
        }

        public string S(string name)
        {
            object v;
            return TryGetValue(name, out v) ? v as string ?? "" : "";
        }

        public List<object> A(string name)
        {
            object v;
            return TryGetValue(name, out v) ? v as List<object> ?? new List<object>() : new List<object>();
        }
    }

    public partial class Tables
    {
        public List<Row> Items, EquipIntensify, EquipRefine, EquipRandProp, WeaponBasic, WeaponAdvance, WeaponStar,
            WeaponSagecraft, WeaponHole, Horses, HorseEquip, HorseEquipLevelUp, CloakTransform, CloakSection, GearLevelUp, SuitLevel, EquipDecompose;

        // The layouts of the client's Conf*.Read methods, in tests/DataMaker's notation.
        partial void LoadGearTables(string dir)
        {
            Items = Read(dir, "Item", "sn:i name:L desc:L type:i value:s[] element:i quality:i horseEquipPart:i equipPart:i order:i lvNeed:i canUse:b overlapNum:i saleType:i salePrice:i icon:s modelAsset:s devourExp:i buffList:i[] achieving:i[] (basicPropType:s basicPropValue:i)x3");
            EquipIntensify = Read(dir, "EquipIntensify", "sn:i costQuality:i costEquipLevel:i (intensifyType:s intensifyValue:i)x10");
            EquipRefine = Read(dir, "EquipRefine", "sn:i minLevel:i maxLevel:i costMoney:i costMoneyTransfer:i hpDegree:i atkDegree:i defDegree:i");
            EquipRandProp = Read(dir, "EquipRandProp", "equipPart:i equipLevel:i propType:s whitePropMin:i whiteProp:i greenPropMin:i greenProp:i bluePropMin:i blueProp:i purpleProp:i goldenProp:i");
            WeaponBasic = Read(dir, "WeaponBasic", "sn:i quality:i name:L icon:s desc:L unlockExp:i addExp:i critNum:i[] costCoin:i openType:i openValue:i[] openDesc:s type:i attributeType:i assetSn:i assetBattleSn:i WeaponSkillTriggerPct:i[] WeaponSkillChainTime:s[] WeaponSkillResetTime:i energyGet:i showBindPoint:s[] hideBindPoint:s[] showWeaponTime:i hideWeaponTime:i changeWeaponTime:i ancientSkill:i[] critPct:i useNumLimit:i showHitNum:i showElementType:i tier:i levelLimit:i advanceLvLimit:i nextWeaponSn:i costWeaponLevel:i costWeaponAdvanceLv:i costItemSn:i costItemNum:i shiftSkill:i changeSkill:i passiveSkill:i WeaponAttackSpeedInfo:i powerSkill:i (propType:s propValue:i)x3 (nomalSkill:i)x5 (weaponSkill:i)x3 (genreSn:i genreName:s genreIcon:s genreDesc:s talentIcon:s talentInfoText:s genreSkill:i[])x2");
            WeaponAdvance = Read(dir, "WeaponAdvance", "sn:i advLv:i advCost:s[] starLimit:i (weaponBasicSn0:i skill0:i skillPower0:i)x3");
            WeaponStar = Read(dir, "WeaponStar", "sn:i advLv:i star:i costItemSn:i costItemNum:i weaponLevel:i (propType:s propValue:i)x3");
            WeaponSagecraft = Read(dir, "WeaponSagecraft", "sn:i level:i name:L icon:s exp:i propSn:i costItemSn:i costItemNum:i (propType:s propValue:i)x3");
            WeaponHole = Read(dir, "WeaponHole", "sn:i level:i hole:i propType:s propValue:i");
            Horses = Read(dir, "Horse", "sn:i name:L desc:L desc1:L icon:s moveAct:s battleStartAct:s order:i next:i type:i age:i elementType:i position:s[] activeModelSn:i modelSn:i uiModelSn:i unlockHorseSn:i unlockScoreLv:i unlockExp:i addExp:i critNum:i[] costCoin:i horseSkill:i passiveSkill:i unlockCloakSn:i unlockCloakSection:i equipQualityLimit:i equipLevelLimit:i pointLimit:i (subPropType:s subPropValue:i)x3");
            HorseEquip = Read(dir, "HorseEquip", "sn:i point:i itemSn:i openType:i openValue:i[]");
            HorseEquipLevelUp = Read(dir, "HorseEquipLevelUp", "sn:i exp:i addition:i gradeParam:i");
            CloakTransform = Read(dir, "CloakTransform", "sn:i name:L sectionMax:i cloak:s modelSn:i skillSn:i desc:L showAnim:s showAdorning:s[] (costItemSn:i costItemNum:i)x2 (propType:s propValue:i)x3");
            CloakSection = Read(dir, "CloakSection", "sn:i section:i name:L icon:s pointDistr:i[] horseAdvanceMax:i horseStar:i weaponSagecraft:i weaponAdv:i weaponStar:i (costItemSn:i costItemNum:i)x2");
            SuitLevel = Read(dir, "SuitLevel", "suitId:i suitName:L suitLevel:i SuitPropDesc1:L SuitPropDesc2:L SuitEquip:i[]");
            EquipDecompose = Read(dir, "EquipDecompose", "equipLevel:i quality:i");
            GearLevelUp = Read(dir, "LevelUp", "sn:i turn:i level:i expUpgrade:i lvHpMax:i lvAtk:i lvDef:i lvActMax:i lvActAdd:i combatHpMax:i combatAtk:i combatDef:i");
        }

        /// <summary>
        /// The first row whose fields hold the given values (name, value, name, value...), or null.
        /// </summary>
        public static Row Find(List<Row> rows, params object[] match)
        {
            foreach (Row row in rows)
            {
                bool ok = true;
                for (int i = 0; i < match.Length && ok; i += 2)
                {
                    ok = Equals(row[(string)match[i]], match[i + 1]);
                }
                if (ok) return row;
            }
            return null;
        }

        static List<Row> Read(string dir, string table, string schema)
        {
            List<Row> rows = new List<Row>();
            string path = Path.Combine(dir, table + ".bytes");
            if (!File.Exists(path)) return rows;
            schema = Regex.Replace(schema, @"\(([^)]*)\)x(\d+)", m =>
            {
                List<string> parts = new List<string>();
                for (int n = 1; n <= int.Parse(m.Groups[2].Value); n++)
                {
                    parts.Add(Regex.Replace(m.Groups[1].Value, @"(\w+):", "${1}" + n + ":"));
                }
                return string.Join(" ", parts);
            });
            string[] fields = schema.Split(' ');
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
            {
                int count = reader.ReadInt32();
                for (int i = 0; i < count; ++i)
                {
                    Row row = new Row();
                    foreach (string f in fields)
                    {
                        string[] nt = f.Split(':');
                        row[nt[0]] = ReadValue(reader, nt[1]);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        static object ReadValue(BinaryReader reader, string type)
        {
            if (type == "L" || type == "La")
            {
                int n = reader.ReadInt16();
                string text = "";
                for (int i = 0; i < n; ++i)
                {
                    reader.ReadString();
                    object v = ReadValue(reader, type == "L" ? "s" : "s[]");
                    if (i == 0) text = v as string;
                }
                return text;
            }
            if (type.EndsWith("[]"))
            {
                int n = reader.ReadInt16();
                List<object> list = new List<object>();
                for (int i = 0; i < n; ++i) list.Add(ReadValue(reader, type.Substring(0, type.Length - 2)));
                return list;
            }
            switch (type)
            {
                case "i": return reader.ReadInt32();
                case "l": return reader.ReadInt64();
                case "f": return reader.ReadSingle();
                case "b": return reader.ReadBoolean();
                default: return reader.ReadString();
            }
        }
    }
}
