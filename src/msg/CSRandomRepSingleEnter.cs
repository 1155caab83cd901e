/*
 * Message with three required integers, randomRepSn (tag 1), repActSn (tag 2) and times (tag 3),
 * all written even when zero; _msgid reports 5317.
 */
namespace msg {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSRandomRepSingleEnter")]
    public class CSRandomRepSingleEnter : Utils.msg_base {
        public CSRandomRepSingleEnter() {
        }

        private int _randomRepSn;
        /// <summary>
        /// The tag numbers define the wire layout, so renumbering any of them breaks compatibility
        /// with a peer that still uses the old numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"randomRepSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int randomRepSn {
            get { return _randomRepSn; }
            set { _randomRepSn = value; }
        }

        private int _repActSn;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"repActSn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int repActSn {
            get { return _repActSn; }
            set { _repActSn = value; }
        }

        private int _times;
        /// <summary>
        /// Each field is a plain varint, so a small non-negative times takes one byte; for example
        /// 3 encodes as 0x03 after its tag byte 0x18.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int times {
            get { return _times; }
            set { _times = value; }
        }

        public override int _msgid() { return 5317; }
    }
}
