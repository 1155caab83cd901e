/*
 * Field-less protobuf-net message, set apart only by its _msgid value.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightLogin")]
    public class SCFightLogin : Utils.msg_base {
        public SCFightLogin() {
        }

        public override int _msgid() { return 11002; }
    }
}
