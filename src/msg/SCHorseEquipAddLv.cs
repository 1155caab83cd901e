/*
 * Protobuf-net message with an optional DHorseEquip at tag 1 and a required horseSn at tag 2.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHorseEquipAddLv")]
    public class SCHorseEquipAddLv : Utils.msg_base {
        public SCHorseEquipAddLv() {
        }

        /// <summary>
        /// A null equip is omitted from the payload and remains null after decoding, while horseSn
        /// is always present.
        /// </summary>
        private DHorseEquip _equip;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DHorseEquip equip {
            get { return _equip; }
            set { _equip = value; }
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        public override int _msgid() { return 2506; }
    }
}
