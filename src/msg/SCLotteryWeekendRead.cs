/*
 * Sends one required integer, index, and reports _msgid 2718.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendRead")]
    public class SCLotteryWeekendRead : Utils.msg_base {
        public SCLotteryWeekendRead() {
        }

        private int _index;
        /// <summary>
        /// Required, so an index of zero is still written at tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        public override int _msgid() { return 2718; }
    }
}
