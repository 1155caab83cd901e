/*
 * Has no fields and an empty body; _msgid always returns 2157.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCShopRef")]
    public class SCShopRef : Utils.msg_base {
        public SCShopRef() {
        }

        public override int _msgid() { return 2157; }
    }
}
