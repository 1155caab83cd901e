/*
 * Empty protobuf-net contract that carries nothing except the fixed number returned by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipExchange")]
    public class SCEquipExchange : Utils.msg_base {
        public SCEquipExchange() {
        }

        public override int _msgid() { return 1624; }
    }
}
