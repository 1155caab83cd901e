/*
 * Message with one required integer questSn at tag 1, reported as 2009.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSQuestFinish")]
    public class CSQuestFinish : Utils.msg_base {
        public CSQuestFinish() {
        }

        private int _questSn;
        /// <summary>
        /// Required, so zero is still serialized, and negative values use the ten-byte varint form
        /// that TwosComplement produces.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"questSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int questSn {
            get { return _questSn; }
            set { _questSn = value; }
        }

        public override int _msgid() { return 2009; }
    }
}
