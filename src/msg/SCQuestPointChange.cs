/*
 * An empty protobuf-net message that carries no data apart from its _msgid value 2008.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQuestPointChange")]
    public class SCQuestPointChange : Utils.msg_base {
        public SCQuestPointChange() {
        }

        public override int _msgid() { return 2008; }
    }
}
