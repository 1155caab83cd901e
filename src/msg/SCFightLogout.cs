/*
 * Empty protobuf-net contract whose body encodes to no bytes.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightLogout")]
    public class SCFightLogout : Utils.msg_base {
        public SCFightLogout() {
        }

        public override int _msgid() { return 11012; }
    }
}
