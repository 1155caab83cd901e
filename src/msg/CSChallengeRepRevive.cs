/*
 * An empty protobuf-net message contract: nothing is serialized, and _msgid returns this type's
 * fixed constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepRevive")]
    public class CSChallengeRepRevive : Utils.msg_base {
        public CSChallengeRepRevive() {
        }

        public override int _msgid() { return 5421; }
    }
}
