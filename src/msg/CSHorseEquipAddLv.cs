/*
 * A protobuf-net message with a required horseSn, two repeated int lists, itemNum and itemSn, and
 * an optional EHorseEquipPart pos, under tags 1 to 4. _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHorseEquipAddLv")]
    public class CSHorseEquipAddLv : Utils.msg_base {
        public CSHorseEquipAddLv() {
        }

        private int _horseSn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"horseSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int horseSn {
            get { return _horseSn; }
            set { _horseSn = value; }
        }

        /// <summary>
        /// Both lists are created inline and have no setters, so they are never null, and
        /// deserialization appends into them. The class does not tie the two lists together, so
        /// their counts are independent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemNum = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// The list is not packed, so each element is written as its own tag 2 entry. An empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"itemNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemNum {
            get { return _itemNum; }
        }

        private readonly global::System.Collections.Generic.List<int> _itemSn = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name = @"itemSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemSn {
            get { return _itemSn; }
        }

        private EHorseEquipPart _pos;
        /// <summary>
        /// pos is optional and is written as the enum's integer value under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EHorseEquipPart pos {
            get { return _pos; }
            set { _pos = value; }
        }

        public override int _msgid() { return 2505; }
    }
}
