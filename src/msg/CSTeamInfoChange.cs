/*
 * Message with a required isQuickJoin flag (tag 1) and optional password and teamName strings
 * (tags 2 and 3); _msgid reports 5223.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamInfoChange")]
    public class CSTeamInfoChange : Utils.msg_base {
        public CSTeamInfoChange() {
        }

        private bool _isQuickJoin;
        /// <summary>
        /// Always written, even as false, since the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isQuickJoin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isQuickJoin {
            get { return _isQuickJoin; }
            set { _isQuickJoin = value; }
        }

        private string _password;
        /// <summary>
        /// password and teamName are independent of each other: each one is omitted when it is
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string password {
            get { return _password; }
            set { _password = value; }
        }

        private string _teamName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string teamName {
            get { return _teamName; }
            set { _teamName = value; }
        }

        public override int _msgid() { return 5223; }
    }
}
