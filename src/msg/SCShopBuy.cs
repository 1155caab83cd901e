/*
 * Fieldless message: empty encoded body, and _msgid always returns 2155.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCShopBuy")]
    public class SCShopBuy : Utils.msg_base {
        public SCShopBuy() {
        }

        public override int _msgid() { return 2155; }
    }
}
