/*
 * Describes one change to an item: the optional full DItem, its itemId and serial, and an optional
 * EOption value, serialized by protobuf-net under tags 1 to 4.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DItemUpdate")]
    public class DItemUpdate : Utils.msg_base {
        public DItemUpdate() {
        }

        private DItem _dItem;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DItem dItem {
            get { return _dItem; }
            set { _dItem = value; }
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
        /// Optional enum written as a varint of its numeric value. A value equal to the enum's
        /// default is not written and reads back as that default, so it cannot be told apart from
        /// an absent field.
        /// </summary>
        private EOption _option;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"option", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EOption option {
            get { return _option; }
            set { _option = value; }
        }
    }
}
