/*
 * Protobuf-net message carrying one required 64-bit timestamp under tag 1, which is always encoded
 * as a TwosComplement varint.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightPing")]
    public class SCFightPing : Utils.msg_base {
        public SCFightPing() {
        }

        private long _timestamp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timestamp {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public override int _msgid() { return 11092; }
    }
}
