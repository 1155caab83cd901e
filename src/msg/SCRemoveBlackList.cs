/*
 * Fieldless message: it encodes to nothing, and _msgid returns 3420.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRemoveBlackList")]
    public class SCRemoveBlackList : Utils.msg_base {
        public SCRemoveBlackList() {
        }

        public override int _msgid() { return 3420; }
    }
}
