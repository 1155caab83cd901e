/*
 * An empty protobuf-net message contract: no fields are written, and _msgid returns a fixed
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCloakPointUnlock")]
    public class CSCloakPointUnlock : Utils.msg_base {
        public CSCloakPointUnlock() {
        }

        public override int _msgid() { return 2607; }
    }
}
