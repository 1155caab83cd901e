/*
 * Has no fields, so it encodes to nothing; _msgid returns 1118.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStateCurChange")]
    public class SCStateCurChange : Utils.msg_base {
        public SCStateCurChange() {
        }

        public override int _msgid() { return 1118; }
    }
}
