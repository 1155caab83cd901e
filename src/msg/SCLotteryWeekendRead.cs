namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendRead")]
    public class SCLotteryWeekendRead : Utils.msg_base {
        public SCLotteryWeekendRead() {
        }

        public override int _msgid() { return 2718; }
    }
}
