/*
 * An empty protobuf-net message, identified only by the _msgid value 2153.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCOpenShop")]
    public class SCOpenShop : Utils.msg_base {
        public SCOpenShop() {
        }

        public override int _msgid() { return 2153; }
    }
}
