/*
 * Has no fields and encodes to an empty body; _msgid always returns 3414.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRemoveFriend")]
    public class SCRemoveFriend : Utils.msg_base {
        public SCRemoveFriend() {
        }

        public override int _msgid() { return 3414; }
    }
}
