/*
 * Fieldless message with an empty encoded body; _msgid always returns 1120.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTeamBundleIDChange")]
    public class SCTeamBundleIDChange : Utils.msg_base {
        public SCTeamBundleIDChange() {
        }

        public override int _msgid() { return 1120; }
    }
}
