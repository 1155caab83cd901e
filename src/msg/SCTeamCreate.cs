/*
 * Same layout as the other team replies: a repeated DMemberInfo list as field 1, a required int
 * resultCode as field 2 and an optional DTeamInfo as field 3. _msgid returns 5206.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamCreate")]
    public class SCTeamCreate : Utils.msg_base {
        public SCTeamCreate() {
        }

        /// <summary>
        /// Never null, because it is created here and has no setter; decoded members are appended.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DMemberInfo> _memberInfo = new global::System.Collections.Generic.List<DMemberInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"memberInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DMemberInfo> memberInfo {
            get { return _memberInfo; }
        }

        private int _resultCode;
        /// <summary>
        /// Required, so a 0 value is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private DTeamInfo _teamInfo;
        /// <summary>
        /// Optional: null is not encoded, and after decoding it stays null if the sender omitted
        /// it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DTeamInfo teamInfo {
            get { return _teamInfo; }
            set { _teamInfo = value; }
        }

        public override int _msgid() { return 5206; }
    }
}
