/*
 * An empty protobuf-net message contract: it serializes no fields, and _msgid returns a fixed
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRep")]
    public class CSChallengeRep : Utils.msg_base {
        public CSChallengeRep() {
        }

        public override int _msgid() { return 5403; }
    }
}
