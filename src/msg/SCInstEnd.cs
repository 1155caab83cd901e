/*
 * An empty protobuf-net message, identified only by the _msgid value 2204.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCInstEnd")]
    public class SCInstEnd : Utils.msg_base {
        public SCInstEnd() {
        }

        public override int _msgid() { return 2204; }
    }
}
