/*
 * Fieldless message with an empty encoded body; _msgid always returns 1004.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReconnectResult")]
    public class SCReconnectResult : Utils.msg_base {
        public SCReconnectResult() {
        }

        public override int _msgid() { return 1004; }
    }
}
