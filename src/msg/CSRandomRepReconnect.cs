/*
 * Message without fields: it serializes to nothing and is known only by 5319.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepReconnect")]
    public class CSRandomRepReconnect : Utils.msg_base {
        public CSRandomRepReconnect() {
        }

        public override int _msgid() { return 5319; }
    }
}
