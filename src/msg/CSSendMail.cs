/*
 * Message carrying optional detail and title strings (tags 1 and 3) and a required 64-bit humanId
 * (tag 2); _msgid reports 3107.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSSendMail")]
    public class CSSendMail : Utils.msg_base {
        public CSSendMail() {
        }

        private string _detail;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"detail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string detail {
            get { return _detail; }
            set { _detail = value; }
        }

        private long _humanId;
        /// <summary>
        /// The long uses TwosComplement varint encoding, so any value up to 2^63−1 fits, and it is
        /// written even when it is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        private string _title;
        /// <summary>
        /// Tags follow the alphabetical order of member names (detail 1, humanId 2, title 3); a
        /// null title or detail is simply omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string title {
            get { return _title; }
            set { _title = value; }
        }

        public override int _msgid() { return 3107; }
    }
}
