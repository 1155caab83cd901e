/*
 * Message with required page and repActSn integers (tags 1 and 2) and an optional strKey string
 * (tag 3), reported as 5229.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamFind")]
    public class CSTeamFind : Utils.msg_base {
        public CSTeamFind() {
        }

        private int _page;
        /// <summary>
        /// Required, so page 0 is still written; the shown code places no bound on page.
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

        private string _strKey;
        /// <summary>
        /// This field is what sets the layout apart from CSTeamList; a null strKey is omitted,
        /// leaving a body shaped like that message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"strKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strKey {
            get { return _strKey; }
            set { _strKey = value; }
        }

        public override int _msgid() { return 5229; }
    }
}
