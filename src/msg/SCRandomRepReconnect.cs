namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepReconnect")]
    public class SCRandomRepReconnect : Utils.msg_base {
        public SCRandomRepReconnect() {
        }

        public override int _msgid() { return 5320; }
    }
}
