/*
 * Has no fields and encodes to an empty body; _msgid always returns 3410.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRecommendFriend")]
    public class SCRecommendFriend : Utils.msg_base {
        public SCRecommendFriend() {
        }

        public override int _msgid() { return 3410; }
    }
}
