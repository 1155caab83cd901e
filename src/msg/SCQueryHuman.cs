/*
 * A protobuf-net message with no fields, whose only content is the _msgid value 3428.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQueryHuman")]
    public class SCQueryHuman : Utils.msg_base {
        public SCQueryHuman() {
        }

        public override int _msgid() { return 3428; }
    }
}
