/*
 * Field-less protobuf-net message that encodes to an empty payload and is distinguished only by
 * its _msgid value.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCAchievementInfo")]
    public class SCAchievementInfo : Utils.msg_base {
        public SCAchievementInfo() {
        }

        public override int _msgid() { return 2032; }
    }
}
