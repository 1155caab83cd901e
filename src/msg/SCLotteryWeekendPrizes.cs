/*
 * Carries a required integer sn and a repeated list of DWeekendPrize objects, and reports _msgid
 * 2714.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendPrizes")]
    public class SCLotteryWeekendPrizes : Utils.msg_base {
        public SCLotteryWeekendPrizes() {
        }

        private int _sn;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sn {
            get { return _sn; }
            set { _sn = value; }
        }

        /// <summary>
        /// A readonly list with no setter. Code that wants to replace the prizes must Clear and
        /// then Add, and decoding into an existing instance appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DWeekendPrize> _prizes = new global::System.Collections.Generic.List<DWeekendPrize>();
        [global::ProtoBuf.ProtoMember(2, Name = @"prizes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeekendPrize> prizes {
            get { return _prizes; }
        }

        public override int _msgid() { return 2714; }
    }
}
