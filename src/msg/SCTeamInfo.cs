/*
 * Carries a repeated DMemberInfo list as field 1 and an optional DTeamInfo as field 2, with no
 * result code; _msgid returns 5204.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInfo")]
    public class SCTeamInfo : Utils.msg_base {
        public SCTeamInfo() {
        }

        /// <summary>
        /// Never null; entries decoded from field 1 are appended to this existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DMemberInfo> _memberInfo = new global::System.Collections.Generic.List<DMemberInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"memberInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DMemberInfo> memberInfo {
            get { return _memberInfo; }
        }

        private DTeamInfo _teamInfo;
        /// <summary>
        /// Optional nested message: skipped when null, and null after decoding if absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DTeamInfo teamInfo {
            get { return _teamInfo; }
            set { _teamInfo = value; }
        }

        public override int _msgid() { return 5204; }
    }
}
