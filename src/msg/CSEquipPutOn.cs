/*
 * A protobuf-net message with one optional string, itemId, under tag 1, and a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipPutOn")]
    public class CSEquipPutOn : Utils.msg_base {
        public CSEquipPutOn() {
        }

        private string _itemId;
        /// <summary>
        /// When itemId is null, protobuf-net writes no field for tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public override int _msgid() { return 1611; }
    }
}
