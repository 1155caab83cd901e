/*
 * An empty protobuf-net message contract whose _msgid returns a fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSCloakTransform")]
    public class CSCloakTransform : Utils.msg_base {
        public CSCloakTransform() {
        }

        public override int _msgid() { return 2603; }
    }
}
