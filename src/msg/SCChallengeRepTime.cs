namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepTime")]
    public class SCChallengeRepTime : Utils.msg_base {
        public SCChallengeRepTime() {
        }

        public override int _msgid() { return 5402; }
    }
}
