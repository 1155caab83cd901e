/*
 * Describes one piece of equipment as a protobuf message: two lists of DPropValue, an optional
 * EContainer, a lock flag and three required integers. The lists are getter-only, so callers
 * change their contents instead of replacing them, and deserialization appends to whatever the
 * lists already hold. The required ints and the bool are always written, while the optional
 * container is dropped when it equals the enum's default.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DEquip")]
    public class DEquip : Utils.msg_base {
        public DEquip() {
        }

        private readonly global::System.Collections.Generic.List<DPropValue> _basicProp = new global::System.Collections.Generic.List<DPropValue>();
        [global::ProtoBuf.ProtoMember(1, Name = @"basicProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DPropValue> basicProp {
            get { return _basicProp; }
        }

        private EContainer _container;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"container", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EContainer container {
            get { return _container; }
            set { _container = value; }
        }

        private int _intensifyLv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"intensifyLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intensifyLv {
            get { return _intensifyLv; }
            set { _intensifyLv = value; }
        }

        /// <summary>
        /// A bool with Default format travels as a one-byte varint, 0 or 1, and it is always
        /// written here because it is required.
        /// </summary>
        private bool _isLock;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"isLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isLock {
            get { return _isLock; }
            set { _isLock = value; }
        }

        /// <summary>
        /// Kept separate from basicProp under its own tag 5, so the two lists never mix on the wire
        /// even though they share the element type.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DPropValue> _plusPropList = new global::System.Collections.Generic.List<DPropValue>();
        [global::ProtoBuf.ProtoMember(5, Name = @"plusPropList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DPropValue> plusPropList {
            get { return _plusPropList; }
        }

        private int _suitLv;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"suitLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int suitLv {
            get { return _suitLv; }
            set { _suitLv = value; }
        }

        private int _suitSn;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"suitSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int suitSn {
            get { return _suitSn; }
            set { _suitSn = value; }
        }
    }
}
