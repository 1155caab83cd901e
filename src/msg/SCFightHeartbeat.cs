/*
 * Protobuf-net contract with no fields; it encodes to nothing beyond its _msgid identity.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightHeartbeat")]
    public class SCFightHeartbeat : Utils.msg_base {
        public SCFightHeartbeat() {
        }

        public override int _msgid() { return 11014; }
    }
}
