/*
 * Field-less message that serializes to an empty body and reports 3503.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRankLotteryWeekendSelf")]
    public class CSRankLotteryWeekendSelf : Utils.msg_base {
        public CSRankLotteryWeekendSelf() {
        }

        public override int _msgid() { return 3503; }
    }
}
