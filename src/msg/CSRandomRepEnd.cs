/*
 * Field-less message whose only identity is the 5307 returned by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepEnd")]
    public class CSRandomRepEnd : Utils.msg_base {
        public CSRandomRepEnd() {
        }

        public override int _msgid() { return 5307; }
    }
}
