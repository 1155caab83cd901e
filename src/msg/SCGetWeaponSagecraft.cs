/*
 * Protobuf-net message combining a repeated DWeaponSagecraft list (tag 1) with a required int type
 * (tag 2).
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGetWeaponSagecraft")]
    public class SCGetWeaponSagecraft : Utils.msg_base {
        public SCGetWeaponSagecraft() {
        }

        /// <summary>
        /// The list is created with the object and has no setter, so decoding appends into it and
        /// it is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DWeaponSagecraft> _info = new global::System.Collections.Generic.List<DWeaponSagecraft>();
        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeaponSagecraft> info {
            get { return _info; }
        }

        /// <summary>
        /// This field is required, so it is encoded even when zero.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }

        public override int _msgid() { return 2404; }
    }
}
