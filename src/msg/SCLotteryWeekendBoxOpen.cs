namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendBoxOpen")]
    public class SCLotteryWeekendBoxOpen : Utils.msg_base {
        public SCLotteryWeekendBoxOpen() {
        }

        public override int _msgid() { return 2720; }
    }
}
