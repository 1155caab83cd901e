/*
 * Empty-bodied message known only by the 5221 that _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamDismiss")]
    public class CSTeamDismiss : Utils.msg_base {
        public CSTeamDismiss() {
        }

        public override int _msgid() { return 5221; }
    }
}
