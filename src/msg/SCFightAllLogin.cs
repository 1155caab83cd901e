/*
 * Empty protobuf-net message; only its _msgid number identifies it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightAllLogin")]
    public class SCFightAllLogin : Utils.msg_base {
        public SCFightAllLogin() {
        }

        public override int _msgid() { return 11004; }
    }
}
