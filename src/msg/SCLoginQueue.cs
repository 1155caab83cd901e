/*
 * A protobuf-net message with no fields, so its instances differ from others only by _msgid 1006.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLoginQueue")]
    public class SCLoginQueue : Utils.msg_base {
        public SCLoginQueue() {
        }

        public override int _msgid() { return 1006; }
    }
}
