/*
 * Message with a single optional section enum as protobuf field 1, identified as 2701 by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLotteryDailyResult")]
    public class CSLotteryDailyResult : Utils.msg_base {
        public CSLotteryDailyResult() {
        }

        private EDrawSection _section;
        /// <summary>
        /// The member is not required, so a zero section is omitted when serializing and decodes as
        /// zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"section", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDrawSection section {
            get { return _section; }
            set { _section = value; }
        }

        public override int _msgid() { return 2701; }
    }
}
