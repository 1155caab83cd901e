/*
 * Has no fields, so its body is empty; _msgid always returns 3408.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRefuseFriend")]
    public class SCRefuseFriend : Utils.msg_base {
        public SCRefuseFriend() {
        }

        public override int _msgid() { return 3408; }
    }
}
