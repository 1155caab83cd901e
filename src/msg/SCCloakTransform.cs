namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakTransform")]
    public class SCCloakTransform : Utils.msg_base {
        public SCCloakTransform() {
        }

        public override int _msgid() { return 2604; }
    }
}
