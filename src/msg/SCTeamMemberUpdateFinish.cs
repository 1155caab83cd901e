/*
 * Fieldless message with an empty encoded body; _msgid always returns 5232.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamMemberUpdateFinish")]
    public class SCTeamMemberUpdateFinish : Utils.msg_base {
        public SCTeamMemberUpdateFinish() {
        }

        public override int _msgid() { return 5232; }
    }
}
