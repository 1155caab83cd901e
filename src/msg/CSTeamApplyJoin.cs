/*
 * Message carrying an optional password string, a required repActSn and a required 64-bit teamID
 * at tags 1 to 3, identified as 5209.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamApplyJoin")]
    public class CSTeamApplyJoin : Utils.msg_base {
        public CSTeamApplyJoin() {
        }

        private string _password;
        /// <summary>
        /// A null password is not written; the message still decodes, with password left null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password {
            get { return _password; }
            set { _password = value; }
        }

        private int _repActSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        private long _teamID;
        /// <summary>
        /// teamID is a long, so it round-trips the full 64-bit range, and like repActSn it is
        /// written even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"teamID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long teamID {
            get { return _teamID; }
            set { _teamID = value; }
        }

        public override int _msgid() { return 5209; }
    }
}
