/*
 * Carries a repeated list of DNotice objects and reports _msgid 2302, whereas SCNoticeMsg sends a
 * single DNotice.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCNoticeInfo")]
    public class SCNoticeInfo : Utils.msg_base {
        public SCNoticeInfo() {
        }

        /// <summary>
        /// Never null and getter-only. Decoded notices are appended in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DNotice> _dNotice = new global::System.Collections.Generic.List<DNotice>();
        [global::ProtoBuf.ProtoMember(1, Name = @"dNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DNotice> dNotice {
            get { return _dNotice; }
        }

        public override int _msgid() { return 2302; }
    }
}
