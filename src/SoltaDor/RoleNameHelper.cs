using System.Collections.Generic;
using msg;

namespace SoltaDor
{
    /// <summary>
    /// Role and team names: their display length, random names from the RoleName table, and the
    /// check before a role is created.
    /// </summary>
    public static class RoleNameHelper
    {
        /// <summary>
        /// Length in display bytes: an ASCII character counts 1, any other (e.g. a Chinese one) 2.
        /// </summary>
        public static int GetByteCount(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            int count = 0;
            foreach (char c in text)
            {
                count += c < 128 ? 1 : 2;
            }
            return count;
        }

        /// <summary>
        /// A surname and a given name drawn independently from the RoleName rows (the female
        /// columns when isMale is false); rows with an empty part are skipped.
        /// </summary>
        public static string GetRandomName(bool isMale)
        {
            List<string> xings = new List<string>();
            List<string> mings = new List<string>();
            foreach (ConfRoleName cfg in ConfRoleName.array)
            {
                string xing = isMale ? cfg.xing : cfg.xingFemale;
                string ming = isMale ? cfg.ming : cfg.mingFemale;
                if (!string.IsNullOrEmpty(xing))
                {
                    xings.Add(xing);
                }
                if (!string.IsNullOrEmpty(ming))
                {
                    mings.Add(ming);
                }
            }
            string name = string.Empty;
            if (xings.Count > 0)
            {
                name += xings[UnityEngine.Random.Range(0, xings.Count)];
            }
            if (mings.Count > 0)
            {
                name += mings[UnityEngine.Random.Range(0, mings.Count)];
            }
            return name;
        }

        /// <summary>
        /// False for an empty name, and for one holding a sensitive word (the player is told).
        /// </summary>
        public static bool CheckValid(string name)
        {
            if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
            {
                return false;
            }
            if (WordsFilter.Inst.HasBadWord(name))
            {
                PopupManager.ShowTips((int)EErrorCode.EC_NAME_CENSORED);
                return false;
            }
            return true;
        }
    }
}
