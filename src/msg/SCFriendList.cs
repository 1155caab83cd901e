/*
 * Empty protobuf-net message whose encoded payload has no fields.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFriendList")]
    public class SCFriendList : Utils.msg_base {
        public SCFriendList() {
        }

        public override int _msgid() { return 3402; }
    }
}
