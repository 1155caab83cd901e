/*
 * Describes one inventory item as a protobuf message: a required serial and count, an optional
 * string itemId and an optional nested DEquip.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DItem")]
    public class DItem : Utils.msg_base {
        public DItem() {
        }

        /// <summary>
        /// Stays null unless the incoming data carries tag 1, so code that reads equipment details
        /// must check it first.
        /// </summary>
        private DEquip _dEquip;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dEquip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DEquip dEquip {
            get { return _dEquip; }
            set { _dEquip = value; }
        }

        private string _itemId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        private int _itemSn;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"itemSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int itemSn {
            get { return _itemSn; }
            set { _itemSn = value; }
        }

        /// <summary>
        /// num is required and written even when 0; no bounds are enforced here.
        /// </summary>
        private int _num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int num {
            get { return _num; }
            set { _num = value; }
        }
    }
}
