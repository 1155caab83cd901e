/*
 * Message with two required fields, an integer count (tag 1) and a boolean isGold (tag 2), both
 * always written; _msgid reports 2715.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryWeekendDraw")]
    public class CSLotteryWeekendDraw : Utils.msg_base {
        public CSLotteryWeekendDraw() {
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set { _count = value; }
        }

        private bool _isGold;
        /// <summary>
        /// A bool is encoded as a varint 0 or 1, so false still appears on the wire because the
        /// member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isGold", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isGold {
            get { return _isGold; }
            set { _isGold = value; }
        }

        public override int _msgid() { return 2715; }
    }
}
