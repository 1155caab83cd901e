/*
 * Protobuf-net message whose only field is a repeated DItemUpdate list under tag 1. The list is
 * never null: it is created up front, filled by appending during decoding, and omitted from the
 * encoding when empty.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipUpdate")]
    public class SCEquipUpdate : Utils.msg_base {
        public SCEquipUpdate() {
        }

        private readonly global::System.Collections.Generic.List<DItemUpdate> _updateList = new global::System.Collections.Generic.List<DItemUpdate>();
        [global::ProtoBuf.ProtoMember(1, Name = @"updateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DItemUpdate> updateList {
            get { return _updateList; }
        }

        public override int _msgid() { return 1604; }
    }
}
