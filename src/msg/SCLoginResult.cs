/*
 * Pairs a required integer resultCode with a required 64-bit serverTime, and reports _msgid 1002.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLoginResult")]
    public class SCLoginResult : Utils.msg_base {
        public SCLoginResult() {
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private long _serverTime;
        /// <summary>
        /// serverTime is a long, so the tag-2 varint carries the full 64-bit range. Narrowing it to
        /// int on either side would truncate large values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long serverTime {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        public override int _msgid() { return 1002; }
    }
}
