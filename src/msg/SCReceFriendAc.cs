/*
 * Has no fields, so it encodes to an empty body; _msgid always returns 3425.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCReceFriendAc")]
    public class SCReceFriendAc : Utils.msg_base {
        public SCReceFriendAc() {
        }

        public override int _msgid() { return 3425; }
    }
}
