/*
 * A protobuf-net message with one required long, timestamp, under tag 1, and a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightPing")]
    public class CSFightPing : Utils.msg_base {
        public CSFightPing() {
        }

        private long _timestamp;
        /// <summary>
        /// The 64-bit value is written as a varint even when it is 0. This class fixes no unit or
        /// epoch for it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long timestamp {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        public override int _msgid() { return 11091; }
    }
}
