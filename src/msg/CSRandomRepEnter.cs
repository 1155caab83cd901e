/*
 * Empty-bodied message that is told apart only by _msgid returning 5303.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepEnter")]
    public class CSRandomRepEnter : Utils.msg_base {
        public CSRandomRepEnter() {
        }

        public override int _msgid() { return 5303; }
    }
}
