namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRep")]
    public class SCChallengeRep : Utils.msg_base {
        public SCChallengeRep() {
        }

        public override int _msgid() { return 5404; }
    }
}
