/*
 * A protobuf-contract message with no fields of its own, based on Utils.msg_base; _msgid returns
 * 5832.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossRankFinal")]
    public class SCWorldBossRankFinal : Utils.msg_base {
        public SCWorldBossRankFinal() {
        }

        public override int _msgid() { return 5832; }
    }
}
