namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakList")]
    public class SCCloakList : Utils.msg_base {
        public SCCloakList() {
        }

        public override int _msgid() { return 2602; }
    }
}
