/*
 * Bodiless request whose identity is only the constant 3101 returned from _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSOpenMailList")]
    public class CSOpenMailList : Utils.msg_base {
        public CSOpenMailList() {
        }

        public override int _msgid() { return 3101; }
    }
}
