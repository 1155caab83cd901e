/*
 * Message with no fields: serializing it yields an empty body, and _msgid identifies it as 2711.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryWeekendTime")]
    public class CSLotteryWeekendTime : Utils.msg_base {
        public CSLotteryWeekendTime() {
        }

        public override int _msgid() { return 2711; }
    }
}
