namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryDailyPick")]
    public class SCLotteryDailyPick : Utils.msg_base {
        public SCLotteryDailyPick() {
        }

        public override int _msgid() { return 2706; }
    }
}
