/*
 * An empty protobuf-net message carrying no fields, identified only by _msgid 3211.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLoginSoftGuide")]
    public class SCLoginSoftGuide : Utils.msg_base {
        public SCLoginSoftGuide() {
        }

        public override int _msgid() { return 3211; }
    }
}
