namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepEnter")]
    public class SCChallengeRepEnter : Utils.msg_base {
        public SCChallengeRepEnter() {
        }

        public override int _msgid() { return 5412; }
    }
}
