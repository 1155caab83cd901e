// Stand-in for the game server's team state: the teams and each member's place in one.
using System.Collections.Generic;
using msg;

namespace GameServer
{
    public partial class Role
    {
        // The team the role is in (null: none), its ready status and multiplier there.
        public Team Team;
        public EMemberStatus TeamStatus = EMemberStatus.EMemberStatus_Stand;
        public int TeamTimes;
        // Sent its data for the coming run (CSTeamMemberUpdateData; the leader needs not).
        public bool TeamUpdated;
        // The rooms of the random rep run the role is in, null outside one, and the room it stands in.
        public List<DRandomRoom> Run;
        public int RunRoom;
        // The run's rep and the multiplier paid for it.
        public RandomRepRow RunRep;
        public int RunTimes;
    }

    public class Team
    {
        // A team holds at most four members, as TeamItem shows it full.
        public const int MAX_MEMBERS = 4;

        public long Id;
        public int Sn;
        public string Name;
        public string Password = string.Empty;
        public bool IsQuickJoin = true;
        public int RepActSn;
        public Role Leader;
        public readonly List<Role> Members = new List<Role>();
        public ETeamStatus Status = ETeamStatus.ETeamStatus_Stand;
        // Waits for another team to be matched against on the battlefield.
        public bool Matching;
        // The fight room of the team's random rep runs, named at creation.
        public string RoomKey = string.Empty;
        public int RandomRepSn;
        // Rooms of the random rep run.
        public List<DRandomRoom> Rooms;

        /// <summary>
        /// 1 plus every member's multiplier, as TeamModel.ChangeTimes counts it.
        /// </summary>
        public int TtlTimes
        {
            get
            {
                int total = 1;
                foreach (Role member in Members) total += member.TeamTimes;
                return total;
            }
        }
    }
}
