/*
 * Protobuf-net message reporting a result code and an index (tags 1 and 2) plus a repeated list of
 * DProduce entries (tag 3). The two ints are marked required, so they are always encoded, even
 * when they are zero.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepBoxOpen")]
    public class SCChallengeRepBoxOpen : Utils.msg_base {
        public SCChallengeRepBoxOpen() {
        }

        private int _resultCode;
        /// <summary>
        /// TwosComplement is a plain varint, so small non-negative codes take one byte and any
        /// negative code takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        private int _index;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// The list is created with the object and exposed without a setter, so it is never null.
        /// Decoding appends entries into it, and an empty list writes nothing on the wire.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DProduce> _produces = new global::System.Collections.Generic.List<DProduce>();
        [global::ProtoBuf.ProtoMember(3, Name = @"produces", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DProduce> produces {
            get { return _produces; }
        }

        public override int _msgid() { return 5406; }
    }
}
