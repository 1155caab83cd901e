/*
 * A protobuf-net message with two optional strings, costItemId and itemId, and a required int,
 * itemIdx, under tags 1 to 3. _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipRefine")]
    public class CSEquipRefine : Utils.msg_base {
        public CSEquipRefine() {
        }

        private string _costItemId;
        /// <summary>
        /// Null strings are left off the wire. The tags follow the alphabetical order of the names,
        /// but the numbers are what the wire uses.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"costItemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string costItemId {
            get { return _costItemId; }
            set { _costItemId = value; }
        }

        private string _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _itemIdx;
        /// <summary>
        /// itemIdx is required, so it is written even at 0. It is encoded as a plain varint, so a
        /// negative value costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"itemIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemIdx {
            get { return _itemIdx; }
            set { _itemIdx = value; }
        }

        public override int _msgid() { return 1617; }
    }
}
