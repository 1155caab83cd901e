namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendPrizes")]
    public class SCLotteryWeekendPrizes : Utils.msg_base {
        public SCLotteryWeekendPrizes() {
        }

        public override int _msgid() { return 2714; }
    }
}
