/*
 * Empty protobuf-net contract: it has no members, so it encodes to no payload and is identified by
 * its _msgid value alone.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCCommitAchievement")]
    public class SCCommitAchievement : Utils.msg_base {
        public SCCommitAchievement() {
        }

        public override int _msgid() { return 2034; }
    }
}
