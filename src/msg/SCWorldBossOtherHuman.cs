/*
 * A protobuf-contract message with no fields of its own, deriving from Utils.msg_base; its _msgid
 * override returns 5830.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossOtherHuman")]
    public class SCWorldBossOtherHuman : Utils.msg_base {
        public SCWorldBossOtherHuman() {
        }

        public override int _msgid() { return 5830; }
    }
}
