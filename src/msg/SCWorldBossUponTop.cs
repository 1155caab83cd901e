/*
 * A protobuf-contract message with no fields of its own, based on Utils.msg_base; _msgid returns
 * 5834.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossUponTop")]
    public class SCWorldBossUponTop : Utils.msg_base {
        public SCWorldBossUponTop() {
        }

        public override int _msgid() { return 5834; }
    }
}
