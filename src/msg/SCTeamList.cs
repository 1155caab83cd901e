namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamList")]
    public class SCTeamList : Utils.msg_base {
        public SCTeamList() {
        }

        public override int _msgid() { return 5202; }
    }
}
