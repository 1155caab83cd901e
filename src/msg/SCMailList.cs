namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailList")]
    public class SCMailList : Utils.msg_base {
        public SCMailList() {
        }

        public override int _msgid() { return 3102; }
    }
}
