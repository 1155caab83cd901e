namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChat")]
    public class SCChat : Utils.msg_base {
        public SCChat() {
        }

        public override int _msgid() { return 1502; }
    }
}
