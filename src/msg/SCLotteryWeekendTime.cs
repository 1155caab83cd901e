namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendTime")]
    public class SCLotteryWeekendTime : Utils.msg_base {
        public SCLotteryWeekendTime() {
        }

        public override int _msgid() { return 2712; }
    }
}
