/*
 * Bodiless message distinguished only by _msgid returning 5215.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSTeamLeave")]
    public class CSTeamLeave : Utils.msg_base {
        public CSTeamLeave() {
        }

        public override int _msgid() { return 5215; }
    }
}
