/*
 * Empty protobuf-net contract with no fields; all it carries is the fixed number that _msgid
 * returns.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCAcceptFriend")]
    public class SCAcceptFriend : Utils.msg_base {
        public SCAcceptFriend() {
        }

        public override int _msgid() { return 3406; }
    }
}
