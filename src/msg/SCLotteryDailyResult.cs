namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryDailyResult")]
    public class SCLotteryDailyResult : Utils.msg_base {
        public SCLotteryDailyResult() {
        }

        public override int _msgid() { return 2702; }
    }
}
