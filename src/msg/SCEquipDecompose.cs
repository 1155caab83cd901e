/*
 * Protobuf-net message with no members; its encoded body is empty and _msgid alone identifies it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipDecompose")]
    public class SCEquipDecompose : Utils.msg_base {
        public SCEquipDecompose() {
        }

        public override int _msgid() { return 1622; }
    }
}
