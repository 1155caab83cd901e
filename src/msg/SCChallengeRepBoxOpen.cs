namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepBoxOpen")]
    public class SCChallengeRepBoxOpen : Utils.msg_base {
        public SCChallengeRepBoxOpen() {
        }

        public override int _msgid() { return 5406; }
    }
}
