/*
 * Has no fields and encodes to nothing; _msgid returns 5810.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossInstSn")]
    public class SCWorldBossInstSn : Utils.msg_base {
        public SCWorldBossInstSn() {
        }

        public override int _msgid() { return 5810; }
    }
}
