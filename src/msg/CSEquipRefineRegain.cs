/*
 * A protobuf-net message with one optional string, itemId, under tag 1, and a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipRefineRegain")]
    public class CSEquipRefineRegain : Utils.msg_base {
        public CSEquipRefineRegain() {
        }

        private string _itemId;
        /// <summary>
        /// Leaving itemId null omits tag 1 entirely from the serialized bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public override int _msgid() { return 1619; }
    }
}
