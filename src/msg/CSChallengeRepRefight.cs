/*
 * A protobuf-net message contract with no fields; its only content is the fixed constant from
 * _msgid.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepRefight")]
    public class CSChallengeRepRefight : Utils.msg_base {
        public CSChallengeRepRefight() {
        }

        public override int _msgid() { return 5419; }
    }
}
