/*
 * Message with two required integers, page (tag 1) and repActSn (tag 2), both written even when
 * zero; _msgid reports 5201.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamList")]
    public class CSTeamList : Utils.msg_base {
        public CSTeamList() {
        }

        private int _page;
        /// <summary>
        /// Plain varint: page 1 encodes as the single byte 0x01 after its tag byte 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page {
            get { return _page; }
            set { _page = value; }
        }

        private int _repActSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        public override int _msgid() { return 5201; }
    }
}
