namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInfoChange")]
    public class SCTeamInfoChange : Utils.msg_base {
        public SCTeamInfoChange() {
        }

        public override int _msgid() { return 5224; }
    }
}
