/*
 * Protobuf-net message with two required fields, humanId (tag 1, 64-bit) and time (tag 2, 32-bit).
 * Both are always written.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCFightPlayerDelay")]
    public class SCFightPlayerDelay : Utils.msg_base {
        public SCFightPlayerDelay() {
        }

        private long _humanId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"humanId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanId {
            get { return _humanId; }
            set { _humanId = value; }
        }

        /// <summary>
        /// time is 32-bit while humanId is 64-bit, so values beyond int range cannot be carried
        /// here.
        /// </summary>
        private int _time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time {
            get { return _time; }
            set { _time = value; }
        }

        public override int _msgid() { return 11094; }
    }
}
