/*
 * Fieldless message: it encodes to an empty body, and _msgid returns 1128.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWeeklyResetChange")]
    public class SCWeeklyResetChange : Utils.msg_base {
        public SCWeeklyResetChange() {
        }

        public override int _msgid() { return 1128; }
    }
}
