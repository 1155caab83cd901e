/*
 * A protobuf-net message with two required ints, horseSn and itemSn, and an optional
 * EHorseEquipPart pos, under tags 1 to 3. _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHorseEquipAdv")]
    public class CSHorseEquipAdv : Utils.msg_base {
        public CSHorseEquipAdv() {
        }

        private int _horseSn;
        /// <summary>
        /// horseSn and itemSn are required, so each is written even at 0. Negative values take ten
        /// bytes as plain varints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        private int _itemSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"itemSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemSn {
            get { return _itemSn; }
            set { _itemSn = value; }
        }

        private EHorseEquipPart _pos;
        /// <summary>
        /// The enum goes on the wire as its integer under tag 3. The tags follow the names'
        /// alphabetical order, but only the numbers matter when decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EHorseEquipPart pos {
            get { return _pos; }
            set { _pos = value; }
        }

        public override int _msgid() { return 2503; }
    }
}
