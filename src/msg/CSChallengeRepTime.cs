/*
 * A protobuf-net message contract with no fields, whose _msgid returns a fixed constant for this
 * type.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSChallengeRepTime")]
    public class CSChallengeRepTime : Utils.msg_base {
        public CSChallengeRepTime() {
        }

        public override int _msgid() { return 5401; }
    }
}
