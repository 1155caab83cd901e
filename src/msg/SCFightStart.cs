/*
 * Protobuf-net message holding one required int, frameLen, under tag 1. It is written on every
 * send, even when zero.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightStart")]
    public class SCFightStart : Utils.msg_base {
        public SCFightStart() {
        }

        private int _frameLen;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"frameLen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int frameLen {
            get { return _frameLen; }
            set { _frameLen = value; }
        }

        public override int _msgid() { return 11008; }
    }
}
