/*
 * Protobuf-net message with no fields; only _msgid sets it apart.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGMCommand")]
    public class SCGMCommand : Utils.msg_base {
        public SCGMCommand() {
        }

        public override int _msgid() { return 1012; }
    }
}
