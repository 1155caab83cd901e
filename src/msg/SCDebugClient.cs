/*
 * Field-less protobuf-net contract, distinguished only by the fixed number its _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCDebugClient")]
    public class SCDebugClient : Utils.msg_base {
        public SCDebugClient() {
        }

        public override int _msgid() { return 1200; }
    }
}
