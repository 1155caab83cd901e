/*
 * Protobuf-net message with no fields; it carries no data beyond the number that _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCDailyResetChange")]
    public class SCDailyResetChange : Utils.msg_base {
        public SCDailyResetChange() {
        }

        public override int _msgid() { return 1126; }
    }
}
