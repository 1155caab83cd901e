/*
 * Sends one DNotice object and reports _msgid 2306.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCNoticeMsg")]
    public class SCNoticeMsg : Utils.msg_base {
        public SCNoticeMsg() {
        }

        private DNotice _dNotice;
        /// <summary>
        /// Unlike the list in SCNoticeInfo, this is a single DNotice marked required at tag 1. It
        /// is still null right after construction.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public DNotice dNotice {
            get { return _dNotice; }
            set { _dNotice = value; }
        }

        public override int _msgid() { return 2306; }
    }
}
