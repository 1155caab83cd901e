/*
 * An empty protobuf-net message contract: nothing is serialized, and _msgid returns a fixed
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSInstLeave")]
    public class CSInstLeave : Utils.msg_base {
        public CSInstLeave() {
        }

        public override int _msgid() { return 2205; }
    }
}
