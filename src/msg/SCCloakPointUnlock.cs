namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCloakPointUnlock")]
    public class SCCloakPointUnlock : Utils.msg_base {
        public SCCloakPointUnlock() {
        }

        public override int _msgid() { return 2608; }
    }
}
