/*
 * Describes one team entry with twelve fields under tags 1 to 12. They are two flags, isPassword
 * and isQuickJoin, three strings (leaderName, teamName and roomKey), an ETeamStatus, a 64-bit
 * teamID, and integer counts and serial numbers. The strings and status are optional, so null
 * strings and the zero status value are left off the wire. Every bool, int and long field is
 * required and always written. The class only stores values and checks no relation between fields
 * such as teamNum and ttlTimes.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DTeamInfo")]
    public class DTeamInfo : Utils.msg_base {
        public DTeamInfo() {
        }

        private bool _isPassword;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isPassword", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isPassword {
            get { return _isPassword; }
            set { _isPassword = value; }
        }

        private string _leaderName;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string leaderName {
            get { return _leaderName; }
            set { _leaderName = value; }
        }

        /// <summary>
        /// ETeamStatus is written as its underlying integer. A new instance holds the enum's zero
        /// value until it is set, whichever member that is.
        /// </summary>
        private ETeamStatus _status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ETeamStatus status {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// teamID is the only 64-bit field. Stored as a two's-complement varint, a positive value
        /// up to long.MaxValue takes at most nine bytes and a negative value takes ten.
        /// </summary>
        private long _teamID;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long teamID {
            get { return _teamID; }
            set { _teamID = value; }
        }

        private string _teamName;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string teamName {
            get { return _teamName; }
            set { _teamName = value; }
        }

        private int _teamNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"teamNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamNum {
            get { return _teamNum; }
            set { _teamNum = value; }
        }

        private int _teamSN;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"teamSN", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamSN {
            get { return _teamSN; }
            set { _teamSN = value; }
        }

        private int _ttlTimes;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"ttlTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ttlTimes {
            get { return _ttlTimes; }
            set { _ttlTimes = value; }
        }

        private bool _isQuickJoin;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"isQuickJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isQuickJoin {
            get { return _isQuickJoin; }
            set { _isQuickJoin = value; }
        }

        /// <summary>
        /// roomKey stays null unless it is assigned, and decoding a message without tag 10 also
        /// leaves it null.
        /// </summary>
        private string _roomKey;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"roomKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roomKey {
            get { return _roomKey; }
            set { _roomKey = value; }
        }

        /// <summary>
        /// repActSn and randomRepSn are required, so their zero values are sent explicitly rather
        /// than left out.
        /// </summary>
        private int _repActSn;
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        private int _randomRepSn;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"randomRepSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int randomRepSn {
            get { return _randomRepSn; }
            set { _randomRepSn = value; }
        }
    }
}
