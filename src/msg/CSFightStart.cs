/*
 * An empty protobuf-net message contract: no fields are written, and _msgid returns a fixed
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightStart")]
    public class CSFightStart : Utils.msg_base {
        public CSFightStart() {
        }

        public override int _msgid() { return 11007; }
    }
}
