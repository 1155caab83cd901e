/*
 * Fieldless message with an empty body; _msgid always returns 3418.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCToBlackList")]
    public class SCToBlackList : Utils.msg_base {
        public SCToBlackList() {
        }

        public override int _msgid() { return 3418; }
    }
}
