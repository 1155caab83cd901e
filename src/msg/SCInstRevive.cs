namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCInstRevive")]
    public class SCInstRevive : Utils.msg_base {
        public SCInstRevive() {
        }

        public override int _msgid() { return 2208; }
    }
}
