/*
 * An empty protobuf-net message contract: no fields are written, and _msgid returns a fixed
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepLeave")]
    public class CSChallengeRepLeave : Utils.msg_base {
        public CSChallengeRepLeave() {
        }

        public override int _msgid() { return 5417; }
    }
}
