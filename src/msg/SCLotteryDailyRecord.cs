namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryDailyRecord")]
    public class SCLotteryDailyRecord : Utils.msg_base {
        public SCLotteryDailyRecord() {
        }

        public override int _msgid() { return 2708; }
    }
}
