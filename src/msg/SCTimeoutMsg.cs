/*
 * Has no fields, so it encodes to an empty body; _msgid returns 1196.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCTimeoutMsg")]
    public class SCTimeoutMsg : Utils.msg_base {
        public SCTimeoutMsg() {
        }

        public override int _msgid() { return 1196; }
    }
}
