/*
 * Fieldless message with an empty body; _msgid always returns 1226.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStagePullTo")]
    public class SCStagePullTo : Utils.msg_base {
        public SCStagePullTo() {
        }

        public override int _msgid() { return 1226; }
    }
}
