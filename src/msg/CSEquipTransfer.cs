/*
 * A protobuf-net message with two optional strings, itemId1 under tag 1 and itemId2 under tag 2.
 * _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipTransfer")]
    public class CSEquipTransfer : Utils.msg_base {
        public CSEquipTransfer() {
        }

        private string _itemId1;
        /// <summary>
        /// The two ids are separate tags, so swapping their values changes the message. A null one
        /// is not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId1 {
            get { return _itemId1; }
            set { _itemId1 = value; }
        }

        private string _itemId2;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId2 {
            get { return _itemId2; }
            set { _itemId2 = value; }
        }

        public override int _msgid() { return 1625; }
    }
}
