namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCPickupItemMailResult")]
    public class SCPickupItemMailResult : Utils.msg_base {
        public SCPickupItemMailResult() {
        }

        public override int _msgid() { return 3106; }
    }
}
