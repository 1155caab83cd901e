/*
 * Protobuf-net message carrying two required 64-bit values, startTime (tag 1) and endTime (tag 2).
 * Nothing in the contract enforces any ordering between the two values.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCChallengeRepTime")]
    public class SCChallengeRepTime : Utils.msg_base {
        public SCChallengeRepTime() {
        }

        /// <summary>
        /// A long with TwosComplement is a plain varint: positive values up to 2^63-1 fit, and
        /// negatives take the full ten bytes.
        /// </summary>
        private long _startTime;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long startTime {
            get { return _startTime; }
            set { _startTime = value; }
        }

        private long _endTime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long endTime {
            get { return _endTime; }
            set { _endTime = value; }
        }

        public override int _msgid() { return 5402; }
    }
}
