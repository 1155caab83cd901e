/*
 * Fieldless message with an empty body; _msgid always returns 5214.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInviteAll")]
    public class SCTeamInviteAll : Utils.msg_base {
        public SCTeamInviteAll() {
        }

        public override int _msgid() { return 5214; }
    }
}
