/*
 * Combines a required resultCode with a repeated list of DWeekendDraw entries, and reports _msgid
 * 2716.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLotteryWeekendDraw")]
    public class SCLotteryWeekendDraw : Utils.msg_base {
        public SCLotteryWeekendDraw() {
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        /// <summary>
        /// The list exists from construction and has no setter, so it is never null. Entries keep
        /// their order through encoding and decoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DWeekendDraw> _draws = new global::System.Collections.Generic.List<DWeekendDraw>();
        [global::ProtoBuf.ProtoMember(2, Name = @"draws", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DWeekendDraw> draws {
            get { return _draws; }
        }

        public override int _msgid() { return 2716; }
    }
}
