using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// One map slot of the challenge dungeon, built by ChallengeModel.CreateMapData for
    /// ChallBattleItem and ChallStartPanel.
    /// </summary>
    public class ChallMapData
    {
        /// <summary>
        /// Slot index on the challenge map (0 is the first map).
        /// </summary>
        public int index;

        /// <summary>
        /// Rep sn of the map (ConfRep, ConfRepZoneGroup).
        /// </summary>
        public int sn;

        public string name;

        public string icon;

        public string desc;

        public string playInfo;

        /// <summary>
        /// Stars earned on this map.
        /// </summary>
        public int starcount;

        /// <summary>
        /// First-clear rewards, each { itemSn, num }.
        /// </summary>
        public List<string[]> awardList;
    }
}
