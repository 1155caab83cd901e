/*
 * Plain record of public fields with no methods or checks, so the code that fills it must keep any
 * value rules.
 */
namespace SoltaDor
{
    using UnityEngine;

    public class DailyData
    {
        public int sn;
        public string name;
        public string icon;
        public string desc;
        public int priority;
        public int inPriority;
        public string str1;
        public string str2;
        public string info1;
        public string info2;
        /// <summary>
        /// Color is a Unity struct; if left unset it stays all zero, which is transparent black.
        /// </summary>
        public Color Info1Color;
        public Color Info2Color;
        public int type;
        public int npcSn;
        public bool HasJian;
        public bool HasShow;
        public bool HasTime;
    }
}
