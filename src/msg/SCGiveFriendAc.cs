/*
 * Empty protobuf-net contract that encodes no payload and is identified only by its _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCGiveFriendAc")]
    public class SCGiveFriendAc : Utils.msg_base {
        public SCGiveFriendAc() {
        }

        public override int _msgid() { return 3423; }
    }
}
