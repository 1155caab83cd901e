/*
 * Field-less protobuf-net contract that carries only its _msgid identity.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFriendInfo")]
    public class SCFriendInfo : Utils.msg_base {
        public SCFriendInfo() {
        }

        public override int _msgid() { return 3421; }
    }
}
