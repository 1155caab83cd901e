/*
 * Empty request; only the constant 3501 from _msgid identifies it.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRankCombat")]
    public class CSRankCombat : Utils.msg_base {
        public CSRankCombat() {
        }

        public override int _msgid() { return 3501; }
    }
}
