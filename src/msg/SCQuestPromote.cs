/*
 * A protobuf-net message with no fields, identified solely by the _msgid value 1014.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCQuestPromote")]
    public class SCQuestPromote : Utils.msg_base {
        public SCQuestPromote() {
        }

        public override int _msgid() { return 1014; }
    }
}
