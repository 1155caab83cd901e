namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInfo")]
    public class SCTeamInfo : Utils.msg_base {
        public SCTeamInfo() {
        }

        public override int _msgid() { return 5204; }
    }
}
