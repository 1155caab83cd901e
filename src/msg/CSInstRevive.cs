/*
 * A protobuf-net message contract with no fields, whose _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSInstRevive")]
    public class CSInstRevive : Utils.msg_base {
        public CSInstRevive() {
        }

        public override int _msgid() { return 2207; }
    }
}
