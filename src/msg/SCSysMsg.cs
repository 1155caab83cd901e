/*
 * Carries seven repeated parameter lists as fields 1 to 7 and one required int, sysMsgId, as field
 * 8; _msgid returns 1198. The first list holds floats and the other six hold ints. Every list is
 * readonly and built at construction, so callers add values to it, and the decoder appends to it
 * in place. Lists left empty contribute no bytes.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSysMsg")]
    public class SCSysMsg : Utils.msg_base {
        public SCSysMsg() {
        }

        /// <summary>
        /// Floats are written with the protobuf 32-bit fixed encoding, four bytes per element plus
        /// its key, because no packed option is set.
        /// </summary>
        private readonly global::System.Collections.Generic.List<float> _paramA = new global::System.Collections.Generic.List<float>();
        [global::ProtoBuf.ProtoMember(1, Name = @"paramA", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<float> paramA {
            get { return _paramA; }
        }

        /// <summary>
        /// The int lists from here through paramG share one layout: plain varints, so a negative
        /// entry costs ten bytes, and each element carries its own key. They differ only in their
        /// field numbers, 2 to 7, which must match on both ends.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _paramB = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"paramB", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramB {
            get { return _paramB; }
        }

        private readonly global::System.Collections.Generic.List<int> _paramC = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"paramC", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramC {
            get { return _paramC; }
        }

        private readonly global::System.Collections.Generic.List<int> _paramD = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(4, Name = @"paramD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramD {
            get { return _paramD; }
        }

        private readonly global::System.Collections.Generic.List<int> _paramE = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(5, Name = @"paramE", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramE {
            get { return _paramE; }
        }

        private readonly global::System.Collections.Generic.List<int> _paramF = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(6, Name = @"paramF", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramF {
            get { return _paramF; }
        }

        private readonly global::System.Collections.Generic.List<int> _paramG = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(7, Name = @"paramG", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> paramG {
            get { return _paramG; }
        }

        /// <summary>
        /// The only required member, and the only scalar; it is written even when 0, after the
        /// seven lists.
        /// </summary>
        private int _sysMsgId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"sysMsgId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sysMsgId {
            get { return _sysMsgId; }
            set { _sysMsgId = value; }
        }

        /// <summary>
        /// Fixed return value of 1198, independent of the field contents.
        /// </summary>
        public override int _msgid() { return 1198; }
    }
}
