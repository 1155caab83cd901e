/*
 * A protobuf-net message with no fields, so an instance carries nothing beyond the constant 1106
 * returned by _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHumanKick")]
    public class SCHumanKick : Utils.msg_base {
        public SCHumanKick() {
        }

        public override int _msgid() { return 1106; }
    }
}
