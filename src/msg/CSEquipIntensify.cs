/*
 * A protobuf-net message with two optional strings: costItemId under tag 1 and itemId under tag 2.
 * _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSEquipIntensify")]
    public class CSEquipIntensify : Utils.msg_base {
        public CSEquipIntensify() {
        }

        private string _costItemId;
        /// <summary>
        /// Both strings are optional, so either one left null is dropped from the encoding. The two
        /// are separate tags, so swapping the values changes the message.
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

        public override int _msgid() { return 1615; }
    }
}
