/*
 * Combines an optional connIP string with a required connPort, a required 64-bit humanIdCancel, a
 * required isStart flag and a required resultCode, and reports _msgid 5302. Every field except
 * connIP is always encoded, so a reader sees explicit zero or false values rather than missing
 * fields.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCRandomRepCountdown")]
    public class SCRandomRepCountdown : Utils.msg_base {
        public SCRandomRepCountdown() {
        }

        private string _connIP;
        /// <summary>
        /// connIP may be null after decoding, even though connPort is always present.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"connIP", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string connIP {
            get { return _connIP; }
            set { _connIP = value; }
        }

        private int _connPort;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"connPort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int connPort {
            get { return _connPort; }
            set { _connPort = value; }
        }

        private long _humanIdCancel;
        /// <summary>
        /// A long varint at tag 3, so values beyond the int range round-trip intact.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"humanIdCancel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long humanIdCancel {
            get { return _humanIdCancel; }
            set { _humanIdCancel = value; }
        }

        private bool _isStart;
        /// <summary>
        /// A bool in Default format is written as a varint 0 or 1. Because it is required, false is
        /// still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"isStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isStart {
            get { return _isStart; }
            set { _isStart = value; }
        }

        private int _resultCode;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"resultCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int resultCode {
            get { return _resultCode; }
            set { _resultCode = value; }
        }

        public override int _msgid() { return 5302; }
    }
}
