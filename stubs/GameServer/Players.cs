// Stand-in for the game's account and player database: accounts, roles and player state, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace GameServer
{
    public partial class Role
    {
        public int Id;
        public int AccountId;
        public string Name;
        public int Level = 1;
        public int Sex;
        public int Face;
        public int Head;
        public int HeadCol;
        public int PlayerSn;
        public int CloakSn;
        // Player state on the game server.
        public int StageSn;
        public bool Online;
    }

    public class Account
    {
        public int Id;
        public string Code;
        public List<Role> Roles = new List<Role>();
    }

    /// <summary>
    /// Every account and role; the center (HTTP threads) and the game sessions share it under one lock.
    /// </summary>
    public partial class Players
    {
        // An account holds at most three roles, as RoleListCtrl checks.
        public const int MAX_ROLES = 3;

        private readonly Tables m_tables;
        private readonly Dictionary<string, Account> m_accounts = new Dictionary<string, Account>();
        private readonly Dictionary<int, Role> m_roles = new Dictionary<int, Role>();
        private int m_nextAccountId = 10001;
        private int m_nextRoleId = 100001;

        public Players(Tables tables)
        {
            m_tables = tables;
        }

        public readonly object Lock = new object();

        public Account GetOrCreateAccount(string code)
        {
            Account account;
            if (!m_accounts.TryGetValue(code, out account))
            {
                account = new Account { Id = m_nextAccountId++, Code = code };
                m_accounts.Add(code, account);
            }
            return account;
        }

        public Account GetAccount(int aid)
        {
            foreach (Account account in m_accounts.Values)
            {
                if (account.Id == aid) return account;
            }
            return null;
        }

        public bool NameTaken(string name)
        {
            foreach (Role role in m_roles.Values)
            {
                if (role.Name == name) return true;
            }
            return false;
        }

        public Role CreateRole(Account account, string name, int sex, int face, int head, int headCol)
        {
            Role role = new Role
            {
                Id = m_nextRoleId++, AccountId = account.Id, Name = name, Sex = sex, Face = face, Head = head, HeadCol = headCol,
                PlayerSn = m_tables.PlayerSnForSex(sex), CloakSn = 1, StageSn = m_tables.StartStageSn,
            };
            account.Roles.Add(role);
            m_roles.Add(role.Id, role);
            return role;
        }

        public Role GetRole(int id)
        {
            Role role;
            m_roles.TryGetValue(id, out role);
            return role;
        }
    }

    /// <summary>
    /// The few config fields the replies need, read from the client's config.bundle in the layout
    /// of ConfPublicScene.Read and ConfPlayer.Read (Int32 row count first).
    /// </summary>
    public partial class Tables
    {
        // The first PublicScene row is where a new role starts (0 if the table is not shipped).
        public int StartStageSn;
        public HashSet<int> StageSns = new HashSet<int>();
        private List<int[]> m_players = new List<int[]>();

        public Tables(string configDir)
        {
            string path = Path.Combine(configDir, "PublicScene.bytes");
            if (File.Exists(path))
            {
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; ++i)
                    {
                        int sn = reader.ReadInt32();
                        SkipLocalized(reader);
                        reader.ReadInt32(); reader.ReadInt32(); reader.ReadInt32(); // type, mapSn, randomRep
                        int nNpc = reader.ReadInt16();
                        for (int n = 0; n < nNpc; ++n) reader.ReadInt32();
                        if (i == 0) StartStageSn = sn;
                        StageSns.Add(sn);
                    }
                }
            }
            path = Path.Combine(configDir, "Player.bytes");
            if (File.Exists(path))
            {
                // Only sn and sex, the first two fields of each row, are needed; rows are read
                // through the rest of ConfPlayer.Read's layout.
                using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                {
                    int count = reader.ReadInt32();
                    for (int i = 0; i < count; ++i)
                    {
                        int sn = reader.ReadInt32();
                        int sex = reader.ReadInt32();
                        m_players.Add(new int[] { sn, sex });
                        SkipPlayerRest(reader);
                    }
                }
            }
            LoadTownTables(configDir);
            LoadBattleTables(configDir);
            LoadTeamTables(configDir);
            LoadGearTables(configDir);
            LoadSocialTables(configDir);
        }

        // Each area (Tables.<Area>.cs) reads the rows its replies need.
        partial void LoadTownTables(string configDir);
        partial void LoadBattleTables(string configDir);
        partial void LoadTeamTables(string configDir);
        partial void LoadGearTables(string dir);
        partial void LoadSocialTables(string configDir);

        /// <summary>
        /// The Player row of that sex; without the table, 1 as in the client's creation preview.
        /// </summary>
        public int PlayerSnForSex(int sex)
        {
            foreach (int[] row in m_players)
            {
                if (row[1] == sex) return row[0];
            }
            return 1;
        }

        /// <summary>
        /// The rows of config.bundle/table.bytes read in the field layout of tests/DataMaker
        /// (i, b, f, s, x[] Int16-counted arrays, L localized pairs, "(...)xN" groups numbered 1..N).
        /// No file, no rows.
        /// </summary>
        private static List<Dictionary<string, object>> Rows(string configDir, string table, string schema)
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
                        row[f[0]] = ReadField(reader, f[1]);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static object ReadField(BinaryReader reader, string type)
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
                    {
                        // The first locale's text.
                        string text = null;
                        int n = reader.ReadInt16();
                        for (int i = 0; i < n; ++i)
                        {
                            reader.ReadString();
                            string value = reader.ReadString();
                            if (i == 0) text = value;
                        }
                        return text;
                    }
                default:
                    throw new InvalidDataException("field type " + type);
            }
        }
        private static void SkipLocalized(BinaryReader reader)
        {
            int n = reader.ReadInt16();
            for (int i = 0; i < n; ++i) { reader.ReadString(); reader.ReadString(); }
        }

        private static void SkipPlayerRest(BinaryReader reader)
        {
            reader.ReadInt32(); reader.ReadInt32(); // modelSn, icon
            int nName = reader.ReadInt16();
            for (int i = 0; i < nName; ++i) reader.ReadString();
            int nValue = reader.ReadInt16();
            for (int i = 0; i < nValue; ++i) reader.ReadInt32();
        }
    }
}
