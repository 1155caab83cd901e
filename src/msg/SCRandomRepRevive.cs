namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepRevive")]
    public class SCRandomRepRevive : Utils.msg_base {
        public SCRandomRepRevive() {
        }

        public override int _msgid() { return 5312; }
    }
}
