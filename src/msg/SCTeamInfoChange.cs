/*
 * Carries a required int resultCode (field 1) and an optional DTeamInfo (field 2); _msgid returns
 * 5224.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInfoChange")]
    public class SCTeamInfoChange : Utils.msg_base {
        public SCTeamInfoChange() {
        }

        private int _resultCode;
        /// <summary>
        /// Required: encoded even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private DTeamInfo _teamInfo;
        /// <summary>
        /// Null is not written; readers should expect null when the sender left it out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DTeamInfo teamInfo {
            get { return _teamInfo; }
            set { _teamInfo = value; }
        }

        public override int _msgid() { return 5224; }
    }
}
