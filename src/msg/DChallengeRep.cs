namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DChallengeRep")]
    public class DChallengeRep : Utils.msg_base {
        public DChallengeRep() {
        }
    }
}
