/*
 * Has no fields, so its encoded body is empty; _msgid always returns 5806.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCWorldBossEnterFight")]
    public class SCWorldBossEnterFight : Utils.msg_base {
        public SCWorldBossEnterFight() {
        }

        public override int _msgid() { return 5806; }
    }
}
