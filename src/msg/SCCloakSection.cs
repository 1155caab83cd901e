namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakSection")]
    public class SCCloakSection : Utils.msg_base {
        public SCCloakSection() {
        }

        public override int _msgid() { return 2606; }
    }
}
