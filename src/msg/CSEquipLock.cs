/*
 * A protobuf-net message that pairs a required bool, isLock, with an optional string, itemId.
 * _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipLock")]
    public class CSEquipLock : Utils.msg_base {
        public CSEquipLock() {
        }

        private bool _isLock;
        /// <summary>
        /// Being required, isLock is written under tag 1 even when it is false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isLock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isLock {
            get { return _isLock; }
            set { _isLock = value; }
        }

        private string _itemId;
        /// <summary>
        /// A null itemId leaves tag 2 out of the encoded message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string itemId {
            get { return _itemId; }
            set { _itemId = value; }
        }

        public override int _msgid() { return 1627; }
    }
}
