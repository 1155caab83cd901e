using System.Collections.Generic;

namespace SoltaDor
{
    /// <summary>
    /// Combat-power leaderboard data (filled by RankModule) and the team list's paging timers.
    /// </summary>
    public class RankModel : BaseModel
    {
        public static RankModel instance;

        public List<RankInfo> ListInfo;

        /// <summary>
        /// Own place on the leaderboard; 0 or less is unranked.
        /// </summary>
        public int myRank;

        public int mycombat;

        /// <summary>
        /// Seconds the team list has been shown (paging waits for rankOpenTime).
        /// </summary>
        public float showTime;

        /// <summary>
        /// Seconds since the team list's refresh button was last usable (rankBtnReFreshTime).
        /// </summary>
        public float btnTime;

        public override void Init()
        {
            base.Init();
            instance = this;
        }

        public override void Reset()
        {
            base.Reset();
            if (ListInfo != null)
                ListInfo.Clear();
            myRank = 0;
            mycombat = 0;
            showTime = 0;
            btnTime = 0;
        }
    }
}
