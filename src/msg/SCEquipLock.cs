/*
 * Protobuf-net message with no fields, identified only by its _msgid value.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCEquipLock")]
    public class SCEquipLock : Utils.msg_base {
        public SCEquipLock() {
        }

        public override int _msgid() { return 1628; }
    }
}
