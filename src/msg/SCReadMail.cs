namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReadMail")]
    public class SCReadMail : Utils.msg_base {
        public SCReadMail() {
        }

        public override int _msgid() { return 3108; }
    }
}
