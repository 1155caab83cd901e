namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepRefight")]
    public class SCChallengeRepRefight : Utils.msg_base {
        public SCChallengeRepRefight() {
        }

        public override int _msgid() { return 5420; }
    }
}
