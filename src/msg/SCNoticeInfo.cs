namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCNoticeInfo")]
    public class SCNoticeInfo : Utils.msg_base {
        public SCNoticeInfo() {
        }

        public override int _msgid() { return 2302; }
    }
}
