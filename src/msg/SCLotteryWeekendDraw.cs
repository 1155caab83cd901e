namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendDraw")]
    public class SCLotteryWeekendDraw : Utils.msg_base {
        public SCLotteryWeekendDraw() {
        }

        public override int _msgid() { return 2716; }
    }
}
