namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamLeaderChange")]
    public class SCTeamLeaderChange : Utils.msg_base {
        public SCTeamLeaderChange() {
        }

        public override int _msgid() { return 5220; }
    }
}
