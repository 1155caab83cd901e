/*
 * Protobuf-net message with no fields; only the number returned by _msgid sets it apart from the
 * others.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCClearGuideStatus")]
    public class SCClearGuideStatus : Utils.msg_base {
        public SCClearGuideStatus() {
        }

        public override int _msgid() { return 3213; }
    }
}
