/*
 * Pairs a 64-bit frameIdx with a repeated list of DFrame objects, and reports _msgid 11010.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCNotifyAction")]
    public class SCNotifyAction : Utils.msg_base {
        public SCNotifyAction() {
        }

        private long _frameIdx;
        /// <summary>
        /// A long varint, so frame indexes beyond the int range round-trip intact.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"frameIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long frameIdx {
            get { return _frameIdx; }
            set { _frameIdx = value; }
        }

        /// <summary>
        /// A readonly list. Frames keep their order on the wire, and decoding appends to any
        /// existing entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DFrame> _frames = new global::System.Collections.Generic.List<DFrame>();
        [global::ProtoBuf.ProtoMember(2, Name = @"frames", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DFrame> frames {
            get { return _frames; }
        }

        public override int _msgid() { return 11010; }
    }
}
