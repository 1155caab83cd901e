namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakPoints")]
    public class SCCloakPoints : Utils.msg_base {
        public SCCloakPoints() {
        }

        public override int _msgid() { return 2610; }
    }
}
