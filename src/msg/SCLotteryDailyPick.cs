/*
 * Returns a single required resultCode and reports _msgid 2706.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryDailyPick")]
    public class SCLotteryDailyPick : Utils.msg_base {
        public SCLotteryDailyPick() {
        }

        private int _resultCode;
        /// <summary>
        /// Required, so even a zero resultCode is written as tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 2706; }
    }
}
