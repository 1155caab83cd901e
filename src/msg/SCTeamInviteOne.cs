/*
 * Has no fields, so it encodes to nothing; _msgid returns 5212.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamInviteOne")]
    public class SCTeamInviteOne : Utils.msg_base {
        public SCTeamInviteOne() {
        }

        public override int _msgid() { return 5212; }
    }
}
