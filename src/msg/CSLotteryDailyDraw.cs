/*
 * Carries a request with a required integer count and an optional section enum as protobuf fields
 * 1 and 2, and reports 2703 through _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryDailyDraw")]
    public class CSLotteryDailyDraw : Utils.msg_base {
        public CSLotteryDailyDraw() {
        }

        private int _count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int count {
            get { return _count; }
            set { _count = value; }
        }

        private EDrawSection _section;
        /// <summary>
        /// The member is not required, so a zero section is left off the wire and reads back as
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDrawSection section {
            get { return _section; }
            set { _section = value; }
        }

        public override int _msgid() { return 2703; }
    }
}
