/*
 * Fieldless message with an empty body; _msgid always returns 3404.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRequestFriend")]
    public class SCRequestFriend : Utils.msg_base {
        public SCRequestFriend() {
        }

        public override int _msgid() { return 3404; }
    }
}
