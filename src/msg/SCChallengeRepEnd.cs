namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepEnd")]
    public class SCChallengeRepEnd : Utils.msg_base {
        public SCChallengeRepEnd() {
        }

        public override int _msgid() { return 5416; }
    }
}
