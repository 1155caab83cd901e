/*
 * Pairs a required int resultCode (field 1) with a repeated DTeamInfo list (field 2), the same
 * layout as the team-find reply; _msgid returns 5202.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamList")]
    public class SCTeamList : Utils.msg_base {
        public SCTeamList() {
        }

        private int _resultCode;
        /// <summary>
        /// Required, so protobuf-net writes it even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        /// <summary>
        /// Readonly and never null; decoding appends teams, and an empty list writes no field 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DTeamInfo> _teamInfoList = new global::System.Collections.Generic.List<DTeamInfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"teamInfoList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DTeamInfo> teamInfoList {
            get { return _teamInfoList; }
        }

        public override int _msgid() { return 5202; }
    }
}
