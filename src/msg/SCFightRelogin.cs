/*
 * Protobuf-net message with no members, identified only by the number its _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightRelogin")]
    public class SCFightRelogin : Utils.msg_base {
        public SCFightRelogin() {
        }

        public override int _msgid() { return 11016; }
    }
}
