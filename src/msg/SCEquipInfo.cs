/*
 * Protobuf-net message whose sole field is a repeated DItem list under tag 1. The list is
 * read-only and created with the object, so it is never null; an empty list writes no bytes.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipInfo")]
    public class SCEquipInfo : Utils.msg_base {
        public SCEquipInfo() {
        }

        private readonly global::System.Collections.Generic.List<DItem> _dItemList = new global::System.Collections.Generic.List<DItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DItem> dItemList {
            get { return _dItemList; }
        }

        public override int _msgid() { return 1602; }
    }
}
