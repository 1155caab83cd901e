/*
 * Field-less message whose only content is the id 5231 returned by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamMemberUpdateData")]
    public class CSTeamMemberUpdateData : Utils.msg_base {
        public CSTeamMemberUpdateData() {
        }

        public override int _msgid() { return 5231; }
    }
}
