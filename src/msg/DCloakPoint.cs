/*
 * Holds one point of a cloak: an optional nested DPropValue plus a required quality value and
 * unlock flag, serialized by protobuf-net in tag order.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DCloakPoint")]
    public class DCloakPoint : Utils.msg_base {
        public DCloakPoint() {
        }

        /// <summary>
        /// Optional sub-message: left null when tag 1 is absent on read and skipped when null on
        /// write, so callers must check it before use.
        /// </summary>
        private DPropValue _dPropValue;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dPropValue", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DPropValue dPropValue {
            get { return _dPropValue; }
            set { _dPropValue = value; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality {
            get { return _quality; }
            set { _quality = value; }
        }

        private bool _unlock;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"unlock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool unlock {
            get { return _unlock; }
            set { _unlock = value; }
        }
    }
}
