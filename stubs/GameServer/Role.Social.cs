// Stand-in server: the player's lottery, challenge, mail and GM-talk state.
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Role
    {
        // Daily lottery: results prepared for each section, and drawn orbs not yet picked up.
        public Dictionary<EDrawSection, Queue<int>> DailyResults = new Dictionary<EDrawSection, Queue<int>>();
        public EDrawSection DailyRecordSection;
        public List<int> DailyRecord = new List<int>();

        // Weekend lottery: boxes held (index -> prize), the next box index, crit counts of the round.
        public List<DWeekendPrize> WeekendPrizes = new List<DWeekendPrize>();
        public int NextPrizeIndex = 1;
        public int CritBig;
        public int CritSmall;

        // Challenge: best stars per map slot and best time per rep, star boxes opened, of the round
        // that starts at ChallRound.
        public long ChallRound;
        public Dictionary<int, int[]> ChallModes = new Dictionary<int, int[]>();
        public Dictionary<int, long> ChallBestTime = new Dictionary<int, long>();
        public List<int> ChallBoxes = new List<int>();
        public int ChallRepSn;

        // Mail box, with the welcome mails sent once.
        public List<DMail> Mails = new List<DMail>();
        public bool WelcomeMailsSent;

        // GM conversation (the center's gmchat).
        public List<retGmChatItem> GmChat = new List<retGmChatItem>();
    }

    /// <summary>
    /// One line of the GM conversation, in the fields of the client's retGmChatitem.
    /// </summary>
    public class retGmChatItem
    {
        public int is_gm { get; set; }
        public long gm_chat_id { get; set; }
        public long account_id { get; set; }
        public long role_id { get; set; }
        public string content { get; set; }
        public int is_read { get; set; }
        public long time { get; set; }
    }
}
