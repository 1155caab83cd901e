namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCNoticeMsg")]
    public class SCNoticeMsg : Utils.msg_base {
        public SCNoticeMsg() {
        }

        public override int _msgid() { return 2306; }
    }
}
