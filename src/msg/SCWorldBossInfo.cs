/*
 * Fieldless message with an empty body; _msgid always returns 5812.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossInfo")]
    public class SCWorldBossInfo : Utils.msg_base {
        public SCWorldBossInfo() {
        }

        public override int _msgid() { return 5812; }
    }
}
