/*
 * A protobuf-net message with no fields, distinguished only by the _msgid value 3104.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCMailNewRemind")]
    public class SCMailNewRemind : Utils.msg_base {
        public SCMailNewRemind() {
        }

        public override int _msgid() { return 3104; }
    }
}
