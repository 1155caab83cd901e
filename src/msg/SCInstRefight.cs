/*
 * A protobuf-net message with no fields, so its only distinguishing data is the _msgid value 2210.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCInstRefight")]
    public class SCInstRefight : Utils.msg_base {
        public SCInstRefight() {
        }

        public override int _msgid() { return 2210; }
    }
}
