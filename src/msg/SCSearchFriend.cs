/*
 * Has no fields, so it encodes to nothing; _msgid returns 3412.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCSearchFriend")]
    public class SCSearchFriend : Utils.msg_base {
        public SCSearchFriend() {
        }

        public override int _msgid() { return 3412; }
    }
}
