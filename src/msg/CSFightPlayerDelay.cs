/*
 * A protobuf-net message carrying one required int, time, under tag 1, plus a fixed _msgid
 * constant.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSFightPlayerDelay")]
    public class CSFightPlayerDelay : Utils.msg_base {
        public CSFightPlayerDelay() {
        }

        private int _time;
        /// <summary>
        /// time is encoded even at 0. A negative value takes ten bytes as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time {
            get { return _time; }
            set { _time = value; }
        }

        public override int _msgid() { return 11093; }
    }
}
