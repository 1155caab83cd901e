/*
 * Protobuf-net message with two required fields, humanId as a 64-bit varint (tag 1) and progress
 * as an int (tag 2). Both are written on every send.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightLoading")]
    public class SCFightLoading : Utils.msg_base {
        public SCFightLoading() {
        }

        private long _humanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        /// <summary>
        /// Nothing in this contract limits the range of progress; any int, including a negative
        /// one, is encoded as sent.
        /// </summary>
        private int _progress;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int progress {
            get { return _progress; }
            set { _progress = value; }
        }

        public override int _msgid() { return 11006; }
    }
}
