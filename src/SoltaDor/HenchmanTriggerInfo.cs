/*
 * Plain data holder for a henchman trigger: trigger type with int parameters, level, propCorrect
 * strings, a list of groups of monsterSn and count pairs, a zone, plus a trigger flag and
 * triggerLeftTime.
 */
namespace SoltaDor
{
    using scg = global::System.Collections.Generic;
    using XLua;
    public class HenchmanTriggerInfo
    {
        public HenchmanTriggerType triggerType;
        public int[] triggerParam;
        public int level;
        public string[] propCorrect;
        public scg::List<scg::List<HenchmanInfo>> henchmanList = new scg::List<scg::List<HenchmanInfo>>();
        public RepZoneInfo zoneInfo;

        public bool trigger;
        public int triggerLeftTime;

        public class HenchmanInfo
        {
            public int monsterSn;
            public int count;
        }
    }
}
