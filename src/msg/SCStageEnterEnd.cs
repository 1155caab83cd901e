/*
 * Fieldless message that encodes to an empty body; _msgid returns 1205.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCStageEnterEnd")]
    public class SCStageEnterEnd : Utils.msg_base {
        public SCStageEnterEnd() {
        }

        public override int _msgid() { return 1205; }
    }
}
