namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepRevive")]
    public class SCChallengeRepRevive : Utils.msg_base {
        public SCChallengeRepRevive() {
        }

        public override int _msgid() { return 5422; }
    }
}
