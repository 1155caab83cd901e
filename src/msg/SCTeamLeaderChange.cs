/*
 * Holds a required long id and a required int resultCode as fields 1 and 2; _msgid returns 5220.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamLeaderChange")]
    public class SCTeamLeaderChange : Utils.msg_base {
        public SCTeamLeaderChange() {
        }

        private long _id;
        /// <summary>
        /// Encoded as a plain varint even when 0; negative values take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long id {
            get { return _id; }
            set { _id = value; }
        }

        private int _resultCode;
        /// <summary>
        /// Required: a 0 result is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 5220; }
    }
}
