/*
 * Bodiless message identified solely by the 1015 that _msgid returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSQuestPromote")]
    public class CSQuestPromote : Utils.msg_base {
        public CSQuestPromote() {
        }

        public override int _msgid() { return 1015; }
    }
}
