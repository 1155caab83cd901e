/*
 * Message with one required integer repActSn at tag 1, sent as 5207.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamJoin")]
    public class CSTeamJoin : Utils.msg_base {
        public CSTeamJoin() {
        }

        private int _repActSn;
        /// <summary>
        /// Written even when zero because the member is required.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        public override int _msgid() { return 5207; }
    }
}
