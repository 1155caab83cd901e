/*
 * Field-less message: it serializes to an empty body and identifies itself only as 2705 through
 * _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryDailyPick")]
    public class CSLotteryDailyPick : Utils.msg_base {
        public CSLotteryDailyPick() {
        }

        public override int _msgid() { return 2705; }
    }
}
