/*
 * Message with optional password and teamName strings (tags 1 and 3) around a required repActSn
 * (tag 2); _msgid reports 5205.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamCreate")]
    public class CSTeamCreate : Utils.msg_base {
        public CSTeamCreate() {
        }

        private string _password;
        /// <summary>
        /// Both strings are optional, so either may be null and is then left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password {
            get { return _password; }
            set { _password = value; }
        }

        private int _repActSn;
        /// <summary>
        /// Tags follow the alphabetical order of the member names, so keep the numbers fixed when
        /// adding or reordering members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        private string _teamName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string teamName {
            get { return _teamName; }
            set { _teamName = value; }
        }

        public override int _msgid() { return 5205; }
    }
}
