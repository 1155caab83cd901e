/*
 * A fieldless protobuf-contract message on Utils.msg_base; its _msgid override always returns
 * 5814.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossRank")]
    public class SCWorldBossRank : Utils.msg_base {
        public SCWorldBossRank() {
        }

        public override int _msgid() { return 5814; }
    }
}
