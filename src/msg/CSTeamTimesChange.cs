/*
 * Message with one required integer times at tag 1, sent as 5225.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamTimesChange")]
    public class CSTeamTimesChange : Utils.msg_base {
        public CSTeamTimesChange() {
        }

        private int _times;
        /// <summary>
        /// Required, so times = 0 is still written; the shown code imposes no range on it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times {
            get { return _times; }
            set { _times = value; }
        }

        public override int _msgid() { return 5225; }
    }
}
