/*
 * Bodiless message identified only by the 1203 returned from _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSStageEnter")]
    public class CSStageEnter : Utils.msg_base {
        public CSStageEnter() {
        }

        public override int _msgid() { return 1203; }
    }
}
