namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamMemberStatusChange")]
    public class SCTeamMemberStatusChange : Utils.msg_base {
        public SCTeamMemberStatusChange() {
        }

        public override int _msgid() { return 5228; }
    }
}
