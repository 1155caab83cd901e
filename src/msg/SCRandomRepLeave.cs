/*
 * Fieldless message: it encodes to an empty body, and _msgid always returns 5310.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepLeave")]
    public class SCRandomRepLeave : Utils.msg_base {
        public SCRandomRepLeave() {
        }

        public override int _msgid() { return 5310; }
    }
}
