/*
 * Message carrying one required integer index as protobuf field 1; _msgid reports 2719.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryWeekendBoxOpen")]
    public class CSLotteryWeekendBoxOpen : Utils.msg_base {
        public CSLotteryWeekendBoxOpen() {
        }

        private int _index;
        /// <summary>
        /// Because it is required, the index is written even when it is zero, and TwosComplement
        /// stores a negative value as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int index {
            get { return _index; }
            set { _index = value; }
        }

        public override int _msgid() { return 2719; }
    }
}
