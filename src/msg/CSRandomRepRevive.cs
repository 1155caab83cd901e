/*
 * Bodiless message, distinguished only by the 5311 that _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepRevive")]
    public class CSRandomRepRevive : Utils.msg_base {
        public CSRandomRepRevive() {
        }

        public override int _msgid() { return 5311; }
    }
}
