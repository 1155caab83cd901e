/*
 * Protobuf-net message carrying a repeated DPropValue list (tag 1) and a required bool ret (tag
 * 2).
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipRefine")]
    public class SCEquipRefine : Utils.msg_base {
        public SCEquipRefine() {
        }

        /// <summary>
        /// The list is created with the object and has no setter, so it is never null. Decoding
        /// adds to it, and an empty list produces no tag-1 bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DPropValue> _basicProp = new global::System.Collections.Generic.List<DPropValue>();
        [global::ProtoBuf.ProtoMember(1, Name = @"basicProp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DPropValue> basicProp {
            get { return _basicProp; }
        }

        /// <summary>
        /// Because ret is required, it is written even when false, so false still travels on the
        /// wire as the varint 0.
        /// </summary>
        private bool _ret;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ret {
            get { return _ret; }
            set { _ret = value; }
        }

        public override int _msgid() { return 1618; }
    }
}
