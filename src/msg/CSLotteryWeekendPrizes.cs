/*
 * Empty-bodied message whose only content is the id 2713 returned by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryWeekendPrizes")]
    public class CSLotteryWeekendPrizes : Utils.msg_base {
        public CSLotteryWeekendPrizes() {
        }

        public override int _msgid() { return 2713; }
    }
}
